/*
 * Builds the API request for a feed-consumption record. Id goes through Guid.Parse, which throws
 * on a string that is not a GUID, while LocationId and SiloId become nullable GUIDs. The total,
 * ActivityTick, Comment and the two timestamps are copied across unchanged. SourceType and FarmId
 * are not included.
 */
using System;
using MILEZO.MOB.Api.Productions.DuckBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.FeedConsumptions
{

    public static class DuckBroilerFeedConsumptionRequestDataExtensions
    {
        // 從 view model 轉換成 api model，給 api manager layer 用的
        public static DuckBroilerFeedConsumptionRequestData ToApiModel(this DuckBroilerFeedConsumption requestData)
        {
            return new DuckBroilerFeedConsumptionRequestData
            {
                Id = Guid.Parse(requestData.Id),
                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
                SiloId = DataParsingHelper.StringToNullableGuid(requestData.SiloId),
                TotalFeedConsumption = requestData.TotalFeedConsumption,
                ActivityTick = requestData.ActivityTick,
                Comment = requestData.Comment,
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime
            };
        }
    }
}
