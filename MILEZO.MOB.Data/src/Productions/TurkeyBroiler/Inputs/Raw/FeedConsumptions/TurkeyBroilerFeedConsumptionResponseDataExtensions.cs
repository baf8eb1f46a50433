/*
 * Builds a local feed consumption record from an API response, the reverse of ToApiModel.
 */
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.FeedConsumptions
{
    public static class TurkeyBroilerFeedConsumptionResponseDataExtensions
    {
        public static TurkeyBroilerFeedConsumption ToModel(this TurkeyBroilerFeedConsumptionResponseData responseData)
        {
            var item = new TurkeyBroilerFeedConsumption();
            // This runs first, so the explicit assignments after it, such as Id and FarmId,
            // override anything it set. GUIDs are turned into strings and SourceType into an int
            // for storage.
            DataParsingHelper.ParseCommonApiModel(item, responseData);
            item.Id = responseData.Id.ToString();
            item.FarmId = responseData.FarmId.ToString();
            item.LocationId = responseData.LocationId.ToString();
            item.SiloId = DataParsingHelper.NullableGuidToString(responseData.SiloId);
            item.TotalFeedConsumption = responseData.TotalFeedConsumption;
            item.SourceType = (int)responseData.SourceType;
            item.ActivityTick = responseData.ActivityTick;
            item.Comment = responseData.Comment;

            return item;
        }
    }
}
