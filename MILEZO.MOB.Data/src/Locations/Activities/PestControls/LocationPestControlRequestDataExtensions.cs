/*
 * Turns a local pest-control model into the request body for the server, converting its string ids
 * back into GUIDs.
 */
using MILEZO.MOB.Api.Location.Activities.PestControls;
using MILEZO.MOB.Data.Helper;
using System;

namespace MILEZO.MOB.Data.Locations.Activities.PestControls
{
    public static class LocationPestControlRequestDataExtensions
    {
        public static LocationPestControlRequestData ToApiModel(this LocationPestControl requestData)
        {
            // Guid.Parse throws if Id is null or is not a GUID, so the model must carry a valid
            // id. The other ids go through StringToNullableGuid and end up as nullable GUIDs.
            return new LocationPestControlRequestData()
            {
                Id = Guid.Parse(requestData.Id),
                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
                ActivityTick = requestData.ActivityTick,
                Dosage = requestData.Dosage,
                Method = requestData.Method,
                Description = requestData.Description,
                ServiceProviderId = DataParsingHelper.StringToNullableGuid(requestData.ServiceProviderId),
                PesticideId = DataParsingHelper.StringToNullableGuid(requestData.PesticideId),
                ServiceNo = requestData.ServiceNo,
            };
        }
    }
}
