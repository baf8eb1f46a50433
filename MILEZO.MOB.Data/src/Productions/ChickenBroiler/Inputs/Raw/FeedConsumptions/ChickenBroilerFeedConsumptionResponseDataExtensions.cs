/*
 * Builds a local feed consumption record from an API response: common fields first through
 * ParseCommonApiModel, then ids, silo, total, source type, tick and comment. Unlike the dead-bird
 * conversion there is no entry list to unpack, so the record is complete once these values are
 * copied.
 */
using MILEZO.MOB.Api.Productions.ChickenBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.FeedConsumptions
{
    public static class ChickenBroilerFeedConsumptionResponseDataExtensions
    {
        public static ChickenBroilerFeedConsumption ToModel(this ChickenBroilerFeedConsumptionResponseData responseData)
        {
            var model = new ChickenBroilerFeedConsumption();

            // Runs before the explicit assignments, so any property it sets that is also assigned
            // below takes the value given below.
            DataParsingHelper.ParseCommonApiModel(model, responseData);
            model.Id = responseData.Id.ToString();
            model.FarmId = responseData.FarmId.ToString();
            model.LocationId = responseData.LocationId.ToString();
            // SiloId goes through NullableGuidToString, while LocationId above is converted with
            // ToString.
            model.SiloId = DataParsingHelper.NullableGuidToString(responseData.SiloId);
            model.TotalFeedConsumption = responseData.TotalFeedConsumption;
            // SourceType is stored as its int value, as in the dead-bird model.
            model.SourceType = (int)responseData.SourceType;
            model.ActivityTick = responseData.ActivityTick;
            model.Comment = responseData.Comment;

            return model;
        }
    }
}
