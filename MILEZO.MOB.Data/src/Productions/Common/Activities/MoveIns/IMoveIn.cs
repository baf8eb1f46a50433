/*
 * A farm-scoped record of animals moved into a location, covering count, gender, curve profile,
 * weight, supplier, parent details, age, planned days, reference factor and delivery note. Other
 * records here hold a MoveInId string that refers back to a move-in.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Productions.Common.Activities.MoveIns
{
    public interface IMoveIn : IFarmModel
    {
        string LocationId { get; set; }
        string Name { get; set; }
        /// <summary>
        /// Timing uses MoveInTick and TargetMoveOutTick instead of the ActivityTick that the other
        /// activity records share.
        /// </summary>
        long? MoveInTick { get; set; }
        long? TargetMoveOutTick { get; set; }

        int? NumberOfAnimals { get; set; }
        int? Gender { get; set; }

        string CurveProfileId { get; set; }

        decimal? MoveInWeight { get; set; }

        string AnimalSupplierId { get; set; }
        string ParentBatchNumber { get; set; }
        int? ParentAge { get; set; }
        decimal? PlanBatchDays { get; set; }
        int? MoveInAge { get; set; }
        decimal? ReferenceFactor { get; set; }
        string DeliveryNoteNo { get; set; }
        int? SourceType { get; set; }
    }
}
