/*
 * Turns a local feed consumption record into the API request. It converts the string ids to Guids
 * and copies the amount, tick, comment and the created and modified times; FarmId and SourceType
 * are not part of the request.
 */
using MILEZO.MOB.Api.Productions.ChickenBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Helper;
using System;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.FeedConsumptions
{
    public static class ChickenBroilerFeedConsumptionRequestDataExtensions
    {
        public static ChickenBroilerFeedConsumptionRequestData ToApiModel(this ChickenBroilerFeedConsumption requestData)
        {
            var model = new ChickenBroilerFeedConsumptionRequestData
            {
                Id = Guid.Parse(requestData.Id),
                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
                SiloId = DataParsingHelper.StringToNullableGuid(requestData.SiloId),
                TotalFeedConsumption = requestData.TotalFeedConsumption != null ? requestData.TotalFeedConsumption.Value : (decimal?)null,
                ActivityTick = requestData.ActivityTick,
                Comment = requestData.Comment,
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime
            };

            return model;
        }
    }
}
