/*
 * Local row for one location's daily water consumption: the Sum over ItemCount readings within the
 * FromTick to ToTick window, tied to a farm.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.WaterConsumptions
{
    public class LocationWaterConsumptionDailyAggr : BaseFarmModel, IProductionAggregatedInputModel
    {
        public string LocationId { get; set; }
        public decimal? Sum { get; set; }
        public long? FromTick { get; set; }
        public long? ToTick { get; set; }
        public int? ItemCount { get; set; }
    }
}
