/*
 * Request contract for a move-in that names a batch. It carries animal count, gender, supplier,
 * parent batch and age data, move-in age, reference factor, delivery note and target move-out
 * tick. Every value-typed member is nullable, so the contract makes none mandatory.
 */
using System;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Production.MoveIn
{
    public interface IMoveInRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }

        Guid? LocationId { get; set; }

        string BatchName { get; set; }

        decimal? MoveInWeight { get; set; }

        int? NumberOfAnimals { get; set; }

        long? TargetMoveOutTick { get; set; }

        Gender? Gender { get; set; }

        Guid? AnimalSupplierId { get; set; }

        string ParentBatchNumber { get; set; }

        int? ParentAge { get; set; }

        int? MoveInAge { get; set; }

        decimal? ReferenceFactor { get; set; }

        string DeliveryNoteNo { get; set; }

        long? ActivityTick { get; set; }
    }
}
