/*
 * Converts a local feed consumption record into the request object sent to the API.
 */
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Helper;
using System;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.FeedConsumptions
{
    public static class TurkeyBroilerFeedConsumptionRequestDataExtensions
    {
        /// <summary>
        /// Guid.Parse throws if Id is null or not a GUID, while LocationId and SiloId go through
        /// StringToNullableGuid. CreatedTime and ModifiedTime are sent as Ctime and Mtime.
        /// </summary>
        public static TurkeyBroilerFeedConsumptionRequestData ToApiModel(this TurkeyBroilerFeedConsumption requestData)
        {
            return new TurkeyBroilerFeedConsumptionRequestData
            {
                Id = Guid.Parse(requestData.Id),
                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
                SiloId = DataParsingHelper.StringToNullableGuid(requestData.SiloId),
                TotalFeedConsumption = requestData.TotalFeedConsumption == null ? (decimal?)null : requestData.TotalFeedConsumption.Value,
                ActivityTick = requestData.ActivityTick,
                Comment = requestData.Comment,
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime,

            };
        }
    }
}
