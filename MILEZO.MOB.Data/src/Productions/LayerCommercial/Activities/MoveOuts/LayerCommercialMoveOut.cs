/*
 * Holds one move-out of animals from a location as a SQLite-backed record that implements
 * IMoveOut; MoveInId links it to a move-in record, and ActivityTick is the move-out time used for
 * ordering and range queries.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Activities.MoveOuts;
using SQLite;


namespace MILEZO.MOB.Data.Productions.LayerCommercial.Activities.MoveOuts
{
    public class LayerCommercialMoveOut : BaseFarmModel, IMoveOut
    {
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
        /// Ignore keeps TotalBird out of the table, so it is never stored or loaded.
        /// </summary>
        [Ignore()]
        public int TotalBird { get; set; }
    }
}
