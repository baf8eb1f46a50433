/*
 * Builds a local disinfection model from an API response. Ids are turned into strings, and the
 * scalar and text fields are copied.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Api.Location.Activities.Disinfections;
namespace MILEZO.MOB.Data.Locations.Activities.Disinfections
{
    public static class LocationDisinfectionResponseDataExtensions
    {
        public static LocationDisinfection ToModel(this LocationDisinfectionResponseData responseData)
        {
            LocationDisinfection returnModel = new LocationDisinfection();

            // Shared fields are parsed first, and the explicit Id and FarmId assignments below
            // replace anything the helper set for them.
            DataParsingHelper.ParseCommonApiModel(returnModel, responseData);
            returnModel.Id = responseData.Id.ToString();
            returnModel.FarmId = responseData.FarmId.ToString();
            returnModel.LocationId = responseData.LocationId.ToString();
            // The response's DisinfectantId is stored in the model's CleaningSubstanceId, the
            // reverse of the mapping in ToApiModel.
            returnModel.CleaningSubstanceId = responseData.DisinfectantId.ToString();
            returnModel.ServiceProviderId = responseData.ServiceProviderId.ToString();
            returnModel.Description = responseData.Description;
            returnModel.Dosage = responseData.Dosage;
            returnModel.Method = responseData.Method;
            returnModel.ServiceNo = responseData.ServiceNo;
            returnModel.ActivityTick= responseData.ActivityTick;

            return returnModel;
        }
    }
}
