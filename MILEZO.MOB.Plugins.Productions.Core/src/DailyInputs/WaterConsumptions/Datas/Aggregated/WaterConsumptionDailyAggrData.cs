/*
 * Pairs a wrapped daily aggregated location water-consumption model with the number of animals it
 * covers, and serves as the object the aggregated animal-count property reads and writes.
 */
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.WaterConsumptions;
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Datas.Aggregated
{
    public class WaterConsumptionDailyAggrData
    {
        #region Properties
        public ModelData<LocationWaterConsumptionDailyAggr> ModelData { get; set; }
        public int TotalAnimal { get; set; }
        #endregion
        #region Constructors
        public WaterConsumptionDailyAggrData()
        {
            // The wrapper is created up front, so a new instance never has a null ModelData.
            ModelData = new ModelData<LocationWaterConsumptionDailyAggr>();
        }
        #endregion
    }
}
