/*
 * Builds a local temperature model from an API response: the shared helper fills the common fields
 * first, then the id, farm, location, temperature, placement, source and tick are set from the
 * response.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Api.Locations.Inputs.Raw.Temperatures;

namespace MILEZO.MOB.Data.Locations.Inputs.Raw.Temperatures
{
    public static class LocationTemperatureResponseDataExtensions
    {
        public static LocationTemperature ToModel(this LocationTemperatureResponseData responseData)
        {
            var model = new LocationTemperature();
            DataParsingHelper.ParseCommonApiModel(model, responseData);

            model.Id = responseData.Id.ToString();
            model.FarmId = responseData.FarmId.ToString();

            model.LocationId = responseData.LocationId.ToString();

            model.TodayTemperature = responseData.Temperature;

            // Placement and source are cast to plain ints for storage in the model.
            model.SensorPlacement = (int)responseData.SensorPlacement;
            model.SourceType = (int)responseData.SourceType;
            model.ActivityTick = responseData.ActivityTick;

            return model;
        }
    }
}
