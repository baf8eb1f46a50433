/*
 * Converts a local disinfection model into the request object for the disinfection API. String ids
 * become Guids, and timestamps are copied.
 */
using System;
using MILEZO.MOB.Api.Location.Activities.Disinfections;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Locations.Activities.Disinfections
{
    public static class LocationDisinfectionRequestDataExtensions
    {
        public static LocationDisinfectionRequestData ToApiModel(this LocationDisinfection requestData)
        {
            // Guid.Parse throws on a null or malformed Id. The disinfectant id stored in
            // CleaningSubstanceId is sent as DisinfectantId, and the other ids use
            // StringToNullableGuid.
            var result = new LocationDisinfectionRequestData
            {
                Id= Guid.Parse(requestData.Id),
                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
                DisinfectantId = DataParsingHelper.StringToNullableGuid(requestData.CleaningSubstanceId),
                Description= requestData.Description,
                Dosage= requestData.Dosage,
                Method= requestData.Method,
                ServiceProviderId= DataParsingHelper.StringToNullableGuid(requestData.ServiceProviderId),
                ServiceNo= requestData.ServiceNo,
                ActivityTick= requestData.ActivityTick
            };
            // The timestamps are assigned after the initializer and copied unchanged from
            // CreatedTime and ModifiedTime.
            result.Ctime = requestData.CreatedTime;
            result.Mtime = requestData.ModifiedTime;
            return result;
        }
    }
}
