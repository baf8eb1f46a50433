/*
 * Maps a local broiler Campylobacter record to the request object sent to the API.
 */
using System;
using MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.Campylobacters;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Campylobacters
{
    public static class ChickenBroilerCampylobacterRequestDataExtensions
    {
        public static ChickenBroilerCampylobacterRequestData ToApiModel(this ChickenBroilerCampylobacter requestData)
        {
            ChickenBroilerCampylobacterRequestData apiModel = new ChickenBroilerCampylobacterRequestData();
            // Guid.Parse throws ArgumentNullException for a null Id and FormatException for a
            // malformed one, so the record must carry a valid GUID before conversion; the location
            // and veterinarian ids go through DataParsingHelper instead.
            apiModel.Id = Guid.Parse(requestData.Id);
            apiModel.LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId);
            apiModel.ActivityTick = requestData.ActivityTick;
            apiModel.VeterinarianId = DataParsingHelper.StringToNullableGuid(requestData.VeterinarianId);
            apiModel.Description = requestData.Description;

            apiModel.Ctime = requestData.CreatedTime;
            apiModel.Mtime = requestData.ModifiedTime;

            return apiModel;
        }
    }
}
