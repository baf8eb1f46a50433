/*
 * Builds a local emergency power supply test from an API response, converting GUID ids to strings.
 */
using MILEZO.MOB.Api.Location.Activities.EmergencyPowerSupplyTests;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Locations.Activities.EmergencyPowerSupplyTests
{
    public static class LocationEmergencyPowerSupplyTestResponseDataExtensions
    {
        public static LocationEmergencyPowerSupplyTest ToModel(this LocationEmergencyPowerSupplyTestResponseData responseData)
        {
            var model = new LocationEmergencyPowerSupplyTest();
            // Common fields are parsed first; Id, FarmId and the test fields are assigned
            // afterwards, so these explicit assignments set the final values of those fields.
            DataParsingHelper.ParseCommonApiModel(model, responseData);
            model.Id = responseData.Id.ToString();
            model.FarmId = responseData.FarmId.ToString();
            model.LocationId = responseData.LocationId.ToString();
            model.ActivityTick = responseData.ActivityTick;
            model.Passed = responseData.Passed;
            model.Comment = responseData.Comment;
            return model;
        }
    }
}
