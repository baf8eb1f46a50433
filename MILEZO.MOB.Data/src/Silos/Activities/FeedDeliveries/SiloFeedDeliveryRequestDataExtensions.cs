/*
 * Converts a local feed delivery into the request object sent to the server, turning string ids
 * into GUIDs and carrying the created and modified times over as Ctime and Mtime.
 */
using MILEZO.MOB.Api.Silo.Activities.FeedDeliveries;
using MILEZO.MOB.Data.Helper;
using System;

namespace MILEZO.MOB.Data.Silos.Activities.FeedDeliveries
{
    public static class SiloFeedDeliveryRequestDataExtensions
    {
        public static SiloFeedDeliveryRequestData ToApiModel(this SiloFeedDelivery requestData)
        {
            // Id goes through Guid.Parse, so a null or non-GUID Id throws here, while the other
            // ids use the nullable helper.
            return new SiloFeedDeliveryRequestData()
            {
                Id = Guid.Parse(requestData.Id),
                SiloId = DataParsingHelper.StringToNullableGuid(requestData.SiloId),
                FeedSupplierId = DataParsingHelper.StringToNullableGuid(requestData.FeedSupplierId),
                ComponentId = DataParsingHelper.StringToNullableGuid(requestData.ComponentId),
                Amount = requestData.Amount,
                SupplyNo = requestData.SupplyNo,
                ActivityTick = requestData.ActivityTick,
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime,
            };
        }
    }
}
