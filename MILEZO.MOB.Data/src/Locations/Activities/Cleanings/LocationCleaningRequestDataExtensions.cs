/*
 * Converts a local cleaning model into the request object sent to the cleaning API. String ids
 * become Guids, and the other values and timestamps are copied.
 */
using System;
using MILEZO.MOB.Api.Location.Activities.Cleanings;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Locations.Activities.Cleanings
{
    public static class LocationCleaningRequestDataExtensions
    {
        public static LocationCleaningRequestData ToApiModel(this LocationCleaning requestData)
        {
            // Id goes through Guid.Parse, so a null or malformed Id throws. The other ids use
            // StringToNullableGuid. ActivityTick, Dosage and the text fields pass through
            // unchanged.
            var result = new LocationCleaningRequestData
            {
                Id = Guid.Parse(requestData.Id),
                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
                CleaningSubstanceId = DataParsingHelper.StringToNullableGuid(requestData.CleaningSubstanceId),
                ActivityTick = requestData.ActivityTick,
                Dosage = requestData.Dosage,
                Method = requestData.Method,
                Description = requestData.Description,
                ServiceNo = requestData.ServiceNo,
                ServiceProviderId = DataParsingHelper.StringToNullableGuid(requestData.ServiceProviderId)
            };
            // Created and modified times are set after the initializer and copied from the model
            // as they are.
            result.Ctime = requestData.CreatedTime;
            result.Mtime = requestData.ModifiedTime;
            return result;
        }
    }
}
