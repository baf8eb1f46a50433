/*
 * Builds a local feed delivery from a server response, storing every id as a string.
 */
using MILEZO.MOB.Api.Silo.Activities.FeedDeliveries;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Silos.Activities.FeedDeliveries
{
    public static class SiloFeedDeliveryResponseDataExtensions
    {
        public static SiloFeedDelivery ToModel(this SiloFeedDeliveryResponseData responseData)
        {
            var model = new SiloFeedDelivery();

            // Common fields are copied first. Id and FarmId are then assigned again below, so
            // those later assignments are the values the model keeps.
            model.ParseCommonApiModel(responseData);

            model.Id = responseData.Id.ToString();
            model.SiloId = responseData.SiloId.ToString();
            model.FarmId = responseData.FarmId.ToString();
            model.FeedSupplierId = responseData.FeedSupplierId.ToString();
            model.ComponentId = responseData.ComponentId.ToString();
            model.Amount = responseData.Amount;
            model.SupplyNo = responseData.SupplyNo;
            model.ActivityTick = responseData.ActivityTick;

            return model;
        }
    }
}
