/*
 * Holds one location's daily humidity aggregate: a nullable average, a sensor placement code, the
 * covered tick range and the count of items aggregated.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Humidities
{
    public class LocationHumidityDailyAggr : BaseFarmModel, IProductionAggregatedInputModel
    {
        public string LocationId { get; set; }
        public decimal? Avg { get; set; }
        public int? SensorPlacement { get; set; }
        public long? FromTick { get; set; }
        public long? ToTick { get; set; }
        public int? ItemCount { get; set; }
    }
}
