/*
 * Turns a local OrderData into the OrderRequest body that OrderApiManager sends for Post and Put.
 * String ids become GUIDs, the int reject reason becomes the API enum, and each OrderItem becomes
 * an OrderItemRequest in list order.
 */
using System;
using System.Collections.Generic;
using MILEZO.MOB.Data.Helper;
using MILEZO.Shared.Plugins.FeedMgmt.Web.V1;

namespace MILEZO.MOB.Data.FeedOrders.Orders
{
    public static class OrderRequestDataExtensions
    {
        public static OrderRequest ToApiModel(this OrderData requestData)
        {
            var orderRequestData = new OrderRequest();
            // Guid.Parse throws on a null or malformed Id, FeedSupplierId or FarmId, so all three
            // must be set before calling. Status, the numbers, Email and EstimatedDelivery are not
            // copied into the request.
            orderRequestData.Id                      = Guid.Parse(requestData.OrderObj.Id);
            orderRequestData.FeedSupplierId          = Guid.Parse(requestData.OrderObj.FeedSupplierId);
            orderRequestData.FarmId                  = Guid.Parse(requestData.OrderObj.FarmId);
            orderRequestData.RequiredDeliveryFrom    = requestData.OrderObj.RequiredDeliveryFrom;
            orderRequestData.RequiredDeliveryTo      = requestData.OrderObj.RequiredDeliveryTo;
            orderRequestData.DeliveredTime           = requestData.OrderObj.DeliveredTime;
            // A null reason stays null. Otherwise the stored int is cast back to the RejectReason
            // enum.
            orderRequestData.RejectReason            = requestData.OrderObj.RejectReason.HasValue ? (RejectReason)requestData.OrderObj.RejectReason.Value : (RejectReason?)null;
            orderRequestData.SameAsDeliveryAddress   = requestData.OrderObj.SameAsDeliveryAddress;
            orderRequestData.Remarks                 = requestData.OrderObj.Remarks;
            
            // An order with no items still gets an empty Components list rather than null.
            var components = new List<OrderItemRequest>();
            foreach (var itemData in requestData.OrderItemList)
            {
                var item                    = new OrderItemRequest();
                item.SiloId                 = Guid.Parse(itemData.SiloId);
                item.ComponentId            = Guid.Parse(itemData.ComponentId);
                // Quantity.Value throws when an item has no quantity. The decimal is then
                // converted to the double the API model holds.
                item.Quantity               = (double)itemData.Quantity.Value;
                item.GPSLocation            = itemData.GPSLocation;
                item.Remarks                = itemData.Remarks;
                components.Add(item);
            }
            orderRequestData.Components = components;
            
            return orderRequestData;
        }
    }
}
