/*
 * Local model of an aggregated egg-count record for a location and sensor, holding a Sum, an
 * ItemCount and the span from FromTick to ToTick.
 */
using MILEZO.MOB.Data.Model;
namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.EggCounts
{
    public class LocationEggCountDailyAggr : BaseFarmModel, IProductionAggregatedInputModel
    {
        public string LocationId { get; set; }
        public string SensorId { get; set; }
        public string SensorName { get; set; }
        public decimal? Sum { get; set; }
        public int? SensorPlacement { get; set; }
        public long? FromTick { get; set; }
        public long? ToTick { get; set; }
        public int? ItemCount { get; set; }
    }
}
