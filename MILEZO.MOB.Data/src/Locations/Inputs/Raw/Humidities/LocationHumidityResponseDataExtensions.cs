/*
 * Builds a local humidity model from an API response: the shared helper fills the common fields
 * first, then the id, farm, location, humidity, placement, source and tick are set from the
 * response.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Api.Locations.Inputs.Raw.Humidities;

namespace MILEZO.MOB.Data.Locations.Inputs.Raw.Humidities
{
    public static class LocationHumidityResponseDataExtensions
    {
        public static LocationHumidity ToModel(this LocationHumidityResponseData responseData)
        {
            var model = new LocationHumidity();
            DataParsingHelper.ParseCommonApiModel(model, responseData);

            model.Id = responseData.Id.ToString();
            model.FarmId = responseData.FarmId.ToString();

            model.LocationId = responseData.LocationId.ToString();

            model.TodayHumidity = responseData.Humidity;

            // Placement and source are cast to plain ints for storage in the model.
            model.SensorPlacement = (int)responseData.SensorPlacement;
            model.SourceType = (int)responseData.SourceType;
            model.ActivityTick = responseData.ActivityTick;

            return model;
        }
    }
}
