/*
 * Local SQLite row for a turkey broiler move of animals from LocationId to TargetLocationId, with
 * weight, head count, gender stored as an int, supporting service and the move-in it belongs to.
 */
using SQLite;
using MILEZO.MOB.Data.Productions.Common.Activities.Moves;
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Moves
{
    public class TurkeyBroilerMove : BaseFarmModel, IMove
    {
        #region Properties
        public string LocationId { get; set; }
        public string TargetLocationId { get; set; }
        public decimal? MoveWeight { get; set; }
        public int? NumberOfAnimals { get; set; }
        public int? Gender { get; set; }
        public string SupportingServiceId { get; set; }
        public string MoveInId { get; set; }
        public string ServiceNo { get; set; }
        public long? ActivityTick { get; set; }

        #endregion
        #region Ctor

        public TurkeyBroilerMove() { }

        #endregion
    }
}
