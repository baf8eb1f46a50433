/*
 * Local row for one location's daily average weight: Avg over ItemCount readings within the
 * FromTick to ToTick window, tied to a farm.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Weights
{
    public class LocationWeightDailyAggr : BaseFarmModel, IProductionAggregatedInputModel
    {
        public string LocationId { get; set; }
        public decimal? Avg { get; set; }
        public long? FromTick { get; set; }
        public long? ToTick { get; set; }
        public int? ItemCount { get; set; }
    }
}
