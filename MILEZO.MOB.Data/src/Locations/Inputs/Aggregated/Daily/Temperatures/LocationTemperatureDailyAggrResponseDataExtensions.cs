/*
 * Copies an API temperature aggregate record into a new LocationTemperatureDailyAggr, including
 * the sensor's id and name.
 */
using MILEZO.MOB.Api.Locations.Inputs.Aggregated.Daily.Temperatures;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Temperatures
{
    public static class LocationTemperatureDailyAggrResponseDataExtensions
    {
        public static LocationTemperatureDailyAggr ToModel(this LocationTemperatureDailyAggrResponseData responseData)
        {
            LocationTemperatureDailyAggr model = new LocationTemperatureDailyAggr();

            // Called before the explicit assignments, so those take precedence for any field it
            // also fills.
            model.ParseCommonApiModel(responseData);

            model.Id = responseData.Id;
            model.FarmId = $"{responseData.FarmId}";
            model.LocationId = responseData.LocationId.ToString();
            // SensorId goes through DataParsingHelper.NullableGuidToString, whereas LocationId
            // above uses a direct ToString.
            model.SensorId = DataParsingHelper.NullableGuidToString(responseData.SensorId);
            model.SensorName = responseData.SensorName;
            model.Avg = responseData.Avg;
            // Explicit cast to int to store the placement in the model's int? field.
            model.SensorPlacement = (int)responseData.SensorPlacement;
            model.FromTick = responseData.FromTick;
            model.ToTick = responseData.ToTick;
            model.ItemCount = responseData.ItemCount;

            return model;
        }
    }    
}
