/*
 * Plain data record for one broiler feed consumption entry: location, silo, nullable total,
 * integer source type, activity tick and comment, added to the shared farm-model fields and the
 * common feed-consumption interface.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.FeedConsumptions;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.FeedConsumptions
{
    public class ChickenBroilerFeedConsumption : BaseFarmModel, IFeedConsumption
    {
        #region Properties
        public string LocationId { get; set; }

        public string SiloId { get; set; }

        public decimal? TotalFeedConsumption { get; set; }

        public int? SourceType { get; set; }

        public long? ActivityTick { get; set; }

        public string Comment { get; set; }
        #endregion
    }
}
