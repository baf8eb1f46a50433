/*
 * Holds one location's daily feed consumption aggregate: a nullable total in Sum, the tick range
 * it covers in FromTick and ToTick, and ItemCount.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.FeedConsumptions
{
    public class LocationFeedConsumptionDailyAggr : BaseFarmModel, IProductionAggregatedInputModel
    {
        public string LocationId { get; set; }
        public decimal? Sum { get; set; }
        public long? FromTick { get; set; }
        public long? ToTick { get; set; }
        public int? ItemCount { get; set; }
    }
}
