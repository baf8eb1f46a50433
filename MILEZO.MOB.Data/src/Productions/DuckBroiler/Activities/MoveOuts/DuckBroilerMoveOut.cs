/*
 * Local SQLite row for a duck broiler move-out, built on the common farm model base and the shared
 * move-out interface.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Activities.MoveOuts;
using SQLite;

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Activities.MoveOuts
{
	public class DuckBroilerMoveOut : BaseFarmModel,IMoveOut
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
		/// Ignore leaves this property out of the SQLite table mapping, so it is never stored and
		/// reads back as zero.
		/// </summary>
		[Ignore]
		public int TotalBird { get; set; }
	}
}
