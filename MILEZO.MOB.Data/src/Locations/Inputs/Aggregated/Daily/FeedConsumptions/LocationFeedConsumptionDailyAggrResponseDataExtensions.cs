/*
 * Converts a server feed-consumption aggregate into LocationFeedConsumptionDailyAggr.
 * ParseCommonApiModel runs first, then the ids are stringified and the values copied.
 */
using MILEZO.MOB.Api.Locations.Inputs.Aggregated.Daily;
using MILEZO.MOB.Api.Productions.Locations.Inputs.Aggregated.Daily.FeedConsumptions;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.FeedConsumptions
{
    public static class LocationFeedConsumptionDailyAggrResponseDataExtensions
    {
        public static LocationFeedConsumptionDailyAggr ToModel(this LocationFeedConsumptionDailyAggrResponseData responseData)
        {
            var model = new LocationFeedConsumptionDailyAggr();

            DataParsingHelper.ParseCommonApiModel(model, responseData);

            // These run after the common parse, so they replace any Id or FarmId it may have set.
            model.Id = responseData.Id.ToString();
            model.FarmId = responseData.FarmId.ToString();
            model.LocationId = responseData.LocationId.ToString();
            model.Sum = responseData.Sum;
            model.FromTick = responseData.FromTick;
            model.ToTick = responseData.ToTick;
            model.ItemCount = responseData.ItemCount;

            return model;
        }
    }
}
