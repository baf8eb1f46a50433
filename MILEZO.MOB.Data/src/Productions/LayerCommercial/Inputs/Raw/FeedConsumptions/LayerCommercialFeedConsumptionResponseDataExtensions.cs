/*
 * Builds a local feed-consumption record from an API response. The shared helper fills common
 * fields before the explicit assignments, so those assignments override any field they overlap.
 * Id, FarmId and LocationId become strings through ToString, while the nullable SiloId goes
 * through the helper instead.
 */
using MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.FeedConsumptions
{
    public static class LayerCommercialFeedConsumptionResponseDataExtensions
    {
        public static LayerCommercialFeedConsumption ToModel(this LayerCommercialFeedConsumptionResponseData responseData)
        {
            var feedConsumption = new LayerCommercialFeedConsumption();

            DataParsingHelper.ParseCommonApiModel(feedConsumption, responseData);

            feedConsumption.Id = responseData.Id.ToString();
            feedConsumption.FarmId = responseData.FarmId.ToString();
            feedConsumption.LocationId = responseData.LocationId.ToString();
            feedConsumption.SiloId = DataParsingHelper.NullableGuidToString(responseData.SiloId);
            feedConsumption.TotalFeedConsumption = responseData.TotalFeedConsumption;
            // SourceType is stored as its integer value, so the model holds a number rather than
            // the response's own type.
            feedConsumption.SourceType = (int)responseData.SourceType;
            feedConsumption.ActivityTick = responseData.ActivityTick;
            feedConsumption.Comment = responseData.Comment;
            return feedConsumption;
        }
    }
}
