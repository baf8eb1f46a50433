/*
 * Local SQLite row for a turkey broiler move-out activity, holding location, head count, catcher,
 * linked move-in and receipt and service numbers as strings and nullable values, with times kept
 * as long ticks.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Activities.MoveOuts;
using SQLite;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.MoveOuts
{
    public class TurkeyBroilerMoveOut : BaseFarmModel, IMoveOut
    {
        #region Properties
        public string LocationId { get; set; }
        public int? SourceType { get; set; }
        public int? NumberOfAnimals { get; set; }
        public long? FeedingLineEmptyTick { get; set; }
        public string AnimalCatcherId { get; set; }
        public long? StartOfLoadingTick { get; set; }
        public string MoveInId { get; set; }
        public string ReceiptNo { get; set; }
        public string ServiceNo { get; set; }
        public long? ActivityTick { get; set; }
        /// <summary>
        /// Marked Ignore so sqlite-net leaves TotalBird out of the table and it lives only in
        /// memory.
        /// </summary>
        [Ignore]
        public int TotalBird { get; set; }
        #endregion
        #region Ctor

        public TurkeyBroilerMoveOut() { }

        #endregion
    }
}
