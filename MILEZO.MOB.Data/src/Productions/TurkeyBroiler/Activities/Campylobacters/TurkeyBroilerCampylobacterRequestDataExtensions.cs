/*
 * Turns a local campylobacter activity into the request shape the API expects. The id is parsed
 * strictly, location and veterinarian ids go through StringToNullableGuid, and the tick,
 * description and timestamps are copied as they are.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.Campylobacters;
using MILEZO.MOB.Data.Helper;
using System;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Campylobacters
{
    public static class TurkeyBroilerCampylobacterRequestDataExtensions
    {
        public static TurkeyBroilerCampylobacterRequestData ToApiModel(this TurkeyBroilerCampylobacter requestData)
        {
            // Id must be guid text or Guid.Parse throws FormatException. FarmId is not part of the
            // request.
            var apiModel = new TurkeyBroilerCampylobacterRequestData
            {
                Id = Guid.Parse(requestData.Id),
                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
                ActivityTick = requestData.ActivityTick,
                VeterinarianId = DataParsingHelper.StringToNullableGuid(requestData.VeterinarianId),
                Description = requestData.Description,
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime
            };
            return apiModel;
        }
    }
}
