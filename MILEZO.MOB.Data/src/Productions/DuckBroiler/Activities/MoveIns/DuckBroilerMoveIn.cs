/*
 * Locally stored duck broiler move-in (batch placement) record. It holds the location, batch name,
 * move-in time, weight, animal count and age, planned move-out time, curve profile, supplier and
 * parent-flock data. The API extension classes map each field to and from the server shape. Gender
 * and SourceType are kept as plain nullable ints so the SQLite table needs no enum columns.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Activities.MoveIns;
using SQLite;

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Activities.MoveIns
{
    public class DuckBroilerMoveIn : BaseFarmModel, IMoveIn
    {
        public DuckBroilerMoveIn()
        {

        }

        public string LocationId { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Filled from the API's ActivityTick, so it is the activity time of the move-in.
        /// </summary>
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
        /// The SQLite Ignore attribute keeps this value out of the table, so it only lives in
        /// memory and is lost after a reload from the database.
        /// </summary>
        [Ignore]
        public decimal? PlanBatchDays { get; set; }
    }
}
