/*
 * Converts a local feed-consumption record into the API request object. Id is parsed with
 * Guid.Parse, which throws on null or malformed text, while the location and silo ids go through
 * the nullable helper. A null total stays null; otherwise its value passes through unchanged.
 */
using System;
using MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.FeedConsumptions
{
    public static class LayerCommercialFeedConsumptionRequestDataExtensions
    {
        public static LayerCommercialFeedConsumptionRequestData ToApiModel(this LayerCommercialFeedConsumption requestData)
        {
            return new LayerCommercialFeedConsumptionRequestData
            {
                Id = Guid.Parse(requestData.Id),
                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
                SiloId = DataParsingHelper.StringToNullableGuid(requestData.SiloId),
                TotalFeedConsumption = requestData.TotalFeedConsumption == null ? (decimal?) null : requestData.TotalFeedConsumption.Value,
                ActivityTick = requestData.ActivityTick,
                Comment = requestData.Comment,
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime
            };
        }
    }
}
