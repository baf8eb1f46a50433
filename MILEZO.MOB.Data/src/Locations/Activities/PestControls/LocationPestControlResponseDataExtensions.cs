/*
 * Builds a local pest-control model from a server response. ParseCommonApiModel copies the shared
 * fields first. The ids are then turned into strings, and the remaining values are copied
 * unchanged.
 */
using MILEZO.MOB.Api.Location.Activities.PestControls;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Locations.Activities.PestControls
{
    public static class LocationPestControlResponseDataExtensions
    {
        public static LocationPestControl ToModel(this LocationPestControlResponseData responseData)
        {
            var model = new LocationPestControl();

            DataParsingHelper.ParseCommonApiModel(model, responseData);

            // These assignments run after the common parse, so they replace any Id or FarmId it
            // may have set.
            model.Id = responseData.Id.ToString();
            model.FarmId = responseData.FarmId.ToString();
            model.LocationId = responseData.LocationId.ToString();
            model.ActivityTick = responseData.ActivityTick;
            model.Dosage = responseData.Dosage;
            model.Method = responseData.Method;
            model.Description = responseData.Description;
            model.ServiceProviderId = responseData.ServiceProviderId.ToString();
            model.PesticideId = responseData.PesticideId.ToString();
            model.ServiceNo = responseData.ServiceNo;

            return model;
        }
    }
}
