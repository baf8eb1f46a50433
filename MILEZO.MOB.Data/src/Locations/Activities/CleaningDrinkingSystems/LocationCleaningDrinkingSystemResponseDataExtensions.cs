using MILEZO.MOB.Api.Location.Activities.CleaningDrinkingSystems;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Locations.Activities.CleaningDrinkingSystems
{
    /// <summary>
    /// Extmethods class for converting between LocationCleaningDrinkingSystem.
    /// </summary>
    public static class LocationCleaningDrinkingSystemResponseDataExtensions
    {
        /// <summary>
        /// Converts the LocationCleaningDrinkingSystem Api data object to LocationCleaningDrinkingSystem Api model.
        /// </summary>
        /// <param name="responseData">LocationCleaningDrinkingSystem Api Response data object.</param>
        /// <returns><c>LocationCleaningDrinkingSystem</c> Api model object.</returns>
        public static LocationCleaningDrinkingSystem ToModel(this LocationCleaningDrinkingSystemResponseData responseData)
        {
            var model = new LocationCleaningDrinkingSystem();
            // The common fields are parsed first; the explicit assignments below then overwrite id
            // and farm id with their string form.
            DataParsingHelper.ParseCommonApiModel(model, responseData);

            // Guid.Parse on the way back requires this id to keep a valid GUID format.
            model.Id = responseData.Id.ToString();
            model.FarmId = responseData.FarmId.ToString();
            // The ids are turned into strings here; the request mapping turns them back into
            // nullable GUIDs.
            model.LocationId = responseData.LocationId.ToString();
            model.CleaningSubstanceId = responseData.CleaningSubstanceId.ToString();
            model.ActivityTick = responseData.ActivityTick;
            model.Dosage = responseData.Dosage;
            model.Method = responseData.Method;
            model.ServiceProviderId = responseData.ServiceProviderId.ToString();
            model.ServiceNo = responseData.ServiceNo;
            model.Description = responseData.Description;

            return model;
        }
    }
}
