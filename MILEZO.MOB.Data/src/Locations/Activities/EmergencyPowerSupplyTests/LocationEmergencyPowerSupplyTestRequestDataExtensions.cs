/*
 * Maps a local emergency power supply test to the request type sent to the API, turning string ids
 * into GUIDs and passing the other fields through.
 */
using System;
using MILEZO.MOB.Api.Location.Activities.EmergencyPowerSupplyTests;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Locations.Activities.EmergencyPowerSupplyTests
{
    public static class LocationEmergencyPowerSupplyTestRequestDataExtensions
    {
        public static LocationEmergencyPowerSupplyTestRequestData ToApiModel(this LocationEmergencyPowerSupplyTest requestData)
        {
            // Guid.Parse throws if Id is null or not a valid GUID, while LocationId goes through
            // the helper to a nullable GUID; FarmId is not copied.
            var apiModel = new LocationEmergencyPowerSupplyTestRequestData
            {
                Id = Guid.Parse(requestData.Id),
                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
                ActivityTick = requestData.ActivityTick,
                Passed = requestData.Passed,
                Comment = requestData.Comment,
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime,
            };
            return apiModel;
        }
    }
}
