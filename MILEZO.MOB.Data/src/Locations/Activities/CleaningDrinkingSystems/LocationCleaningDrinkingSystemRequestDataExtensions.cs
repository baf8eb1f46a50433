using System;
using MILEZO.MOB.Api.Location.Activities.CleaningDrinkingSystems;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Locations.Activities.CleaningDrinkingSystems
{
    /// <summary>
    /// Extmethods class for converting between LocationCleaningDrinkingSystem.
    /// </summary>
    public static class LocationCleaningDrinkingSystemRequestDataExtensions
    {
        /// <summary>
        /// Converts the LocationCleaningDrinkingSystem Api model to LocationCleaningDrinkingSystem Api request data object.
        /// </summary>
        /// <param name="requestData">LocationCleaningDrinkingSystem Api model object.</param>
        /// <returns><c>LocationCleaningDrinkingSystem</c> Api request data object.</returns>
        public static LocationCleaningDrinkingSystemRequestData ToApiModel(this LocationCleaningDrinkingSystem requestData)
        {
            return new LocationCleaningDrinkingSystemRequestData
            {
                Id = Guid.Parse(requestData.Id),
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime,
                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
                CleaningSubstanceId = DataParsingHelper.StringToNullableGuid(requestData.CleaningSubstanceId),
                ActivityTick = requestData.ActivityTick,
                Dosage = requestData.Dosage,
                Method = requestData.Method,
                ServiceProviderId = DataParsingHelper.StringToNullableGuid(requestData.ServiceProviderId),
                Description = requestData.Description,
                ServiceNo = requestData.ServiceNo,
            };
        }
    }
}
