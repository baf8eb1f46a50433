/*
 * Builds a local feed-consumption record from an API response after ParseCommonApiModel has filled
 * the shared fields; any of those fields assigned afterwards takes the later value. LocationId is
 * converted with plain ToString and SiloId with NullableGuidToString. SourceType is cast to int
 * for storage.
 */
using MILEZO.MOB.Api.Productions.DuckBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.FeedConsumptions
{
    public static class DuckBroilerFeedConsumptionResponseDataExtensions
    {
        // 從 api model 轉換成 view model，給 api manager layer 用的
        public static DuckBroilerFeedConsumption ToModel(this DuckBroilerFeedConsumptionResponseData responseData)
        {
            var model = new DuckBroilerFeedConsumption();
            DataParsingHelper.ParseCommonApiModel(model, responseData);
            model.Id = responseData.Id.ToString();
            model.FarmId = responseData.FarmId.ToString();
            model.LocationId = responseData.LocationId.ToString();
            model.SiloId = DataParsingHelper.NullableGuidToString(responseData.SiloId);
            model.TotalFeedConsumption = responseData.TotalFeedConsumption;
            model.SourceType = (int)responseData.SourceType;
            model.ActivityTick = responseData.ActivityTick;
            model.Comment = responseData.Comment;
            return model;
        }
    }
}
