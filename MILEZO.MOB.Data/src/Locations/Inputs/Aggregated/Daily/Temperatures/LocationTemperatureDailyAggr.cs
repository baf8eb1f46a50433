/*
 * Holds one location's daily temperature aggregate together with the sensor's id and name, plus a
 * nullable average, a placement code, the covered tick range and the item count.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Temperatures
{
    public class LocationTemperatureDailyAggr : BaseFarmModel, IProductionAggregatedInputModel
    {
        public string LocationId { get; set; }
        public string SensorId { get; set; }
        public string SensorName { get; set; }
        public decimal? Avg { get; set; }
        public int? SensorPlacement { get; set; }
        public long? FromTick { get; set; }
        public long? ToTick { get; set; }
        public int? ItemCount { get; set; }
    }
}
