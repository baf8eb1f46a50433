/*
 * Turns a local dead-bird record into the request sent to the API, copying ids, times and the
 * reason entries. Items is rebuilt by deserializing DeadReasonValueList, so per-reason fields
 * reach the server only after ConvertObjectToDeadReasonValueListString has written them into that
 * string.
 */
using MILEZO.MOB.Api.Productions.ChickenBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Helper;
using System;
using System.Collections.Generic;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.DeadBirds
{
    public static class ChickenBroilerDeadBirdRequestDataExtensions
    {
        public static ChickenBroilerDeadBirdRequestData ToApiModel(this ChickenBroilerDeadBird requestData)
        {
            // Guid.Parse throws if Id is null or not a valid GUID, while the optional location and
            // move-in ids go through StringToNullableGuid.
            var model = new ChickenBroilerDeadBirdRequestData
            {
                Id = Guid.Parse(requestData.Id),
                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
                ActivityTick = requestData.ActivityTick,
                MoveInId = DataParsingHelper.StringToNullableGuid(requestData.MoveInId),
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime,
                Items = requestData.DeadReasonValueList.Deserialize<IEnumerable<ChickenBroilerDeadAnimalValue>>()
            };

            return model;
        }
    }
}
