/*
 * Maps an API water consumption aggregate record onto a new LocationWaterConsumptionDailyAggr.
 * Unlike the humidity and temperature records, it carries a Sum and no placement.
 */
using MILEZO.MOB.Api.Productions.Locations.Inputs.Aggregated.Daily.WaterConsumptions;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.WaterConsumptions
{
    public static class LocationWaterConsumptionDailyAggrResponseDataExtensions
    {
        public static LocationWaterConsumptionDailyAggr ToModel(this LocationWaterConsumptionDailyAggrResponseData responseData)
        {
            LocationWaterConsumptionDailyAggr model = new LocationWaterConsumptionDailyAggr();

            // Runs before the explicit copies, so those win for any field it also sets.
            model.ParseCommonApiModel(responseData);

            model.Id = responseData.Id;
            model.FarmId = $"{responseData.FarmId}";
            model.LocationId = responseData.LocationId.ToString();
            model.Sum = responseData.Sum;
            model.FromTick = responseData.FromTick;
            model.ToTick = responseData.ToTick;
            model.ItemCount = responseData.ItemCount;

            return model;
        }
    }    
}
