/*
 * Holds one broiler move-out record for local SQLite storage, linked to a location and, through
 * MoveInId, to a move-in. The manager and the two conversion extensions in this folder read and
 * fill it.
 */
using MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.MoveOuts;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Activities.MoveOuts;
using SQLite;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.MoveOuts
{
	public class ChickenBroilerMoveOut : BaseFarmModel, IMoveOut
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
		/// TotalBird is not stored by SQLite and neither conversion extension sets it, so it stays
		/// 0 unless code in memory assigns it.
		/// </summary>
		[Ignore]
		public int TotalBird { get; set; }
    }
}
