/*
 * V2 move-in request that declares its fields directly on IBaseSyncRequestData instead of
 * extending IMoveInRequestDto as V1 does, and it has no BreedId. Every field is nullable: batch
 * name, weight, count, target move-out time, curve profile, gender, supplier, parent batch and
 * age, move-in age, reference factor, delivery note and activity time.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V2.MoveIn
{
    public interface ITurkeyMoveInRequestDto : IBaseSyncRequestData
    {
        #region Base Properties

        Guid? Id { get; set; }

        Guid? LocationId { get; set; }

        string BatchName { get; set; }

        decimal? MoveInWeight { get; set; }

        int? NumberOfAnimals { get; set; }

        long? TargetMoveOutTick { get; set; }

        Guid? CurveProfileId { get; set; }

        Gender? Gender { get; set; }

        Guid? AnimalSupplierId { get; set; }

        string ParentBatchNumber { get; set; }

        int? ParentAge { get; set; }

        int? MoveInAge { get; set; }

        decimal? ReferenceFactor { get; set; }

        string DeliveryNoteNo { get; set; }

        long? ActivityTick { get; set; }

        #endregion Base Properties
    }
}
