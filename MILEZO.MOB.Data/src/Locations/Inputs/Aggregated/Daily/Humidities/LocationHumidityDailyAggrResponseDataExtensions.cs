/*
 * Maps an API humidity aggregate record onto a new LocationHumidityDailyAggr, field by field.
 */
using MILEZO.MOB.Api.Locations.Inputs.Aggregated.Daily.Humidities;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Humidities
{
    public static class LocationHumidityDailyAggrResponseDataExtensions
    {
        public static LocationHumidityDailyAggr ToModel(this LocationHumidityDailyAggrResponseData responseData)
        {
            LocationHumidityDailyAggr model = new LocationHumidityDailyAggr();

            // Runs first, so the explicit assignments below overwrite any field it also sets.
            model.ParseCommonApiModel(responseData);

            model.Id = responseData.Id;
            model.FarmId = $"{responseData.FarmId}";
            // LocationId becomes text through ToString, while FarmId above becomes text through
            // string interpolation.
            model.LocationId = responseData.LocationId.ToString();
            model.Avg = responseData.Avg;
            model.SensorPlacement = (int)responseData.SensorPlacement;
            model.FromTick = responseData.FromTick;
            model.ToTick = responseData.ToTick;
            model.ItemCount = responseData.ItemCount;

            return model;
        }
    }    
}
