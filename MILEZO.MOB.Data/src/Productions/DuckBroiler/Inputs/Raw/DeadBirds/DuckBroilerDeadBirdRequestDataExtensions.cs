/*
 * Builds the API request for a dead-bird record. Id must be a GUID string, since Guid.Parse throws
 * otherwise, while LocationId and MoveInId go through StringToNullableGuid. Counts travel only as
 * Items deserialized from DeadReasonValueList, so per-reason fields edited after the last
 * ConvertObjectToDeadReasonValueListString are not sent. SourceType and Gender are not copied.
 */
using System;
using MILEZO.MOB.Api.Productions.DuckBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.DeadBirds
{
    public static class DuckBroilerDeadBirdRequestDataExtensions
    {
        // 從 view model 轉換成 api model，給 api manager layer 用的
        public static DuckBroilerDeadBirdRequestData ToApiModel(this DuckBroilerDeadBird requestData)
        {
            return new DuckBroilerDeadBirdRequestData
            {
                Id = Guid.Parse(requestData.Id),
                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
                ActivityTick = requestData.ActivityTick,
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime,
                MoveInId = DataParsingHelper.StringToNullableGuid(requestData.MoveInId),
                Items = ObjectToJsonExtensions.Deserialize<System.Collections.Generic.IEnumerable<MILEZO.MOB.Api.Productions.DuckBroiler.Inputs.Raw.DeadBirds.DuckBroilerDeadAnimalValue>>(requestData.DeadReasonValueList)
            };
        }
    }
}
