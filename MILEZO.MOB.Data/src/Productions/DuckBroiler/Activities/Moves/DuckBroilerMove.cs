/*
 * Local row for a duck broiler move between LocationId and TargetLocationId, using the farm model
 * base and the move interface.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Activities.Moves;
using SQLite;

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Moves
{
	public class DuckBroilerMove : BaseFarmModel, IMove
	{
		public string LocationId { get; set; }
		public string TargetLocationId { get; set; }
		public decimal? MoveWeight { get; set; }
		public int? NumberOfAnimals { get; set; }
		/// <summary>
		/// Gender is stored as an int, and the request mapping casts it to the shared Gender enum.
		/// </summary>
		public int? Gender { get; set; }
		public string SupportingServiceId { get; set; }
		public string MoveInId { get; set; }
		public DuckBroilerMove()
		{
		}
		public string ServiceNo { get; set; }
		public long? ActivityTick { get; set; }
	}
}
