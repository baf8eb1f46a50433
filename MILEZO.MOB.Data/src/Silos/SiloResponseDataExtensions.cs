/*
 * Builds a local Silo from an API response, converting Guid ids to strings and copying the
 * measured and forecast values as they arrive.
 */
using MILEZO.MOB.Api.Silo.Silos;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Silos
{
    public static class SiloResponseDataExtensions
    {
        public static Silo ToModel(this SiloResponseData responseData)
        {
            var silo = new Silo();
            // Common fields are parsed first, so the explicit assignments below, starting with Id,
            // override anything the helper set.
            DataParsingHelper.ParseCommonApiModel(silo, responseData);

            silo.Id = responseData.Id.ToString();
            silo.FarmId = DataParsingHelper.NullableGuidToString(responseData.FarmId);
            silo.Name = responseData.Name;
            silo.ComponentId = DataParsingHelper.NullableGuidToString(responseData.ComponentId);
            silo.Capacity = responseData.Capacity;
            silo.FillLevel = responseData.FillLevel;
            silo.WarningAmount = responseData.WarningAmount;
            silo.Priority = responseData.Priority;
            silo.LastFeedDelivery = responseData.LastFeedDelivery;
            silo.FeedUnloadToday = responseData.FeedUnloadToday;
            silo.EmptyForecast = responseData.EmptyForecast;
            silo.DeviceId = DataParsingHelper.NullableGuidToString(responseData.DeviceId);
            return silo;
        }
    }
}
