/*
 * Turns a local LightInput into the request shape the API expects. String ids are parsed into
 * guids, and batch day, times, intensity and the created and modified timestamps are copied
 * unchanged.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Productions.LightInputs;
using MILEZO.MOB.Data.Helper;
using System;

namespace MILEZO.MOB.Data.Productions.LightInputs
{
    public static class LightInputRequestDataExtensions
    {
        public static LightInputRequestData ToApiModel(this LightInput requestData)
        {
            // Id must be guid text or Guid.Parse throws. LocationId and MoveInId go through
            // StringToNullableGuid instead, and FarmId is not part of the request.
            var apiModel = new LightInputRequestData
            {
                Id = Guid.Parse(requestData.Id),
                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
                MoveInId = DataParsingHelper.StringToNullableGuid(requestData.MoveInId),
                Batchday = requestData.Batchday,
                StartTime = requestData.StartTime,
                EndTime = requestData.EndTime,
                Intensity = requestData.Intensity,
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime
            };
            return apiModel;
        }
    }
}
