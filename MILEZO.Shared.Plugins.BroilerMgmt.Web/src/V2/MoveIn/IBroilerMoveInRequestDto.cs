/*
 * Version 2 move-in sync request for a batch placed in a location. It holds the name, animal
 * count, target move-out tick, curve profile, gender, age, weight, supplier, parent batch details,
 * reference factor and delivery note. Nullable types let a client leave any field unset.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V2.MoveIn
{
    public interface IBroilerMoveInRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }

        Guid? LocationId { get; set; }

        string BatchName { get; set; }

        int? NumberOfAnimals { get; set; }

        long? TargetMoveOutTick { get; set; }

        Guid? CurveProfileId { get; set; }

        Gender? Gender { get; set; }

        int? MoveInAge { get; set; }

        decimal? MoveInWeight { get; set; }

        Guid? AnimalSupplierId { get; set; }

        string ParentBatchNumber { get; set; }

        int? ParentAge { get; set; }

        decimal? ReferenceFactor { get; set; }

        string DeliveryNoteNo { get; set; }

        long? ActivityTick { get; set; }
    }
}
