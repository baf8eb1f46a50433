/*
 * Holds one move-in of animals into a location as a SQLite-backed record, adding its own fields to
 * those of BaseFarmModel and implementing IMoveIn; almost every value is nullable, so an absent
 * tick, weight, count or age stays unset rather than becoming zero.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Activities.MoveIns;
using SQLite;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Activities.MoveIns
{
    public class LayerCommercialMoveIn : BaseFarmModel, IMoveIn
    {
        public string LocationId { get; set; }
        public string Name { get; set; }
        public long? MoveInTick { get; set; }
        public decimal? MoveInWeight { get; set; }
        public int? NumberOfAnimals { get; set; }
        public long? TargetMoveOutTick { get; set; }
        public string CurveProfileId { get; set; }
        public int? Gender { get; set; }
        public string AnimalSupplierId { get; set; }
        public string ParentBatchNumber { get; set; }
        public int? ParentAge { get; set; }
        public int? MoveInAge { get; set; }
        public decimal? ReferenceFactor { get; set; }
        public string DeliveryNoteNo { get; set; }
        public int? SourceType { get; set; }
        /// <summary>
        /// Ignore keeps PlanBatchDays out of the table, so it lives only in memory.
        /// </summary>
        [Ignore()]
        public decimal? PlanBatchDays { get; set; }
    }
}
