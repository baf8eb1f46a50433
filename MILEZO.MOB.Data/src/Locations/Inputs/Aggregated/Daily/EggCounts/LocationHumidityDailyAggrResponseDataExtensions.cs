/*
 * Converts a server egg-count aggregate into LocationEggCountDailyAggr. ParseCommonApiModel runs
 * first; the id fields are then overwritten and the values copied.
 */
using MILEZO.MOB.Api.Locations.Inputs.Aggregated.Daily.EggCounts;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.EggCounts
{
    public static class LocationHumidityDailyAggrResponseDataExtensions
    {
        public static LocationEggCountDailyAggr ToModel(this LocationEggCountDailyAggrResponseData responseData)
        {
            var model = new LocationEggCountDailyAggr();

            DataParsingHelper.ParseCommonApiModel(model, responseData);

            model.Id = responseData.Id;
            model.FarmId = responseData.FarmId.ToString();
            model.LocationId = responseData.LocationId.ToString();
            // SensorId goes through NullableGuidToString, while FarmId and LocationId use ToString
            // directly.
            model.SensorId = DataParsingHelper.NullableGuidToString(responseData.SensorId);
            model.SensorName = responseData.SensorName;
            model.Sum = responseData.Sum;
            // The explicit cast is needed to store SensorPlacement in the model's int? field.
            model.SensorPlacement = (int)responseData.SensorPlacement;
            model.FromTick = responseData.FromTick;
            model.ToTick = responseData.ToTick;
            model.ItemCount = responseData.ItemCount;

            return model;
        }
    }

}
