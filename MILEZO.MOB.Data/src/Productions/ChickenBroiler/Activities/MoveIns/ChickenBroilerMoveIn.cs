/*
 * Holds one broiler move-in record as it is stored locally through SQLite, with every value except
 * PlanBatchDays nullable so fields can be left unset. It implements IMoveIn, and its farm-wide
 * fields come from BaseFarmModel.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Activities.MoveIns;
using SQLite;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.MoveIns
{
    public class ChickenBroilerMoveIn : BaseFarmModel, IMoveIn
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
		/// SQLite's Ignore attribute keeps PlanBatchDays out of the table, so its value is lost on
		/// every save and load and has to be filled in memory.
		/// </summary>
		[Ignore]
        public decimal? PlanBatchDays { get; set; }
    }
}
