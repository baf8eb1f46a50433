/*
 * Builds a local cleaning model from a cleaning API response. Each Guid id is written back as a
 * string through ToString, and the other fields are copied across.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Api.Location.Activities.Cleanings;
namespace MILEZO.MOB.Data.Locations.Activities.Cleanings
{
    public static class LocationCleaningResponseDataExtensions
    {
        public static LocationCleaning ToModel(this LocationCleaningResponseData responseData)
        {
            LocationCleaning returnModel = new LocationCleaning();

            // Shared fields are filled first. The assignments below then overwrite whatever this
            // helper set for Id or FarmId.
            DataParsingHelper.ParseCommonApiModel(returnModel, responseData);
            returnModel.Id = responseData.Id.ToString();
            returnModel.FarmId = responseData.FarmId.ToString();
            returnModel.LocationId = responseData.LocationId.ToString();
            returnModel.CleaningSubstanceId = responseData.CleaningSubstanceId.ToString();
            returnModel.ServiceProviderId = responseData.ServiceProviderId.ToString();
            // ActivityTick, Dosage, Method, ServiceNo and Description are copied with no
            // conversion.
            returnModel.ActivityTick = responseData.ActivityTick;
            returnModel.Dosage = responseData.Dosage;
            returnModel.Method = responseData.Method;
            returnModel.ServiceNo = responseData.ServiceNo;
            returnModel.Description = responseData.Description;
            return returnModel;
        }
    }
}
