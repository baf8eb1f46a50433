/*
 * Maps server responses for feed orders into local models. ToOrderModel builds the Order, and
 * ToOrderItemModel and ToOrderAttachmentModel build its items and attachments. GUIDs become
 * strings through DataParsingHelper.NullableGuidToString, enums become nullable ints, and text and
 * timestamps are copied as they are. ProcessOrderResponse in OrderApiManager calls all three for
 * each response.
 */
using System;
using MILEZO.MOB.Data.Helper;
using MILEZO.Shared.Plugins.FeedMgmt.Web.V1;

namespace MILEZO.MOB.Data.FeedOrders.Orders
{
    public static class OrderResponseDataExtensions
    {
        public static Order ToOrderModel(this OrderResponse responseData)
        {
            var order = new Order();
            order.Id                           = responseData.Id.ToString();
            // Status and RejectReason are stored as the enum's numeric value through a cast to
            // int?.
            order.Status                       = (int?)responseData.Status;
            order.FeedSupplierId               = DataParsingHelper.NullableGuidToString(responseData.FeedSupplierId);
            order.FMSupplierId                 = DataParsingHelper.NullableGuidToString(responseData.FMSupplierId);
            order.CustomerNumber               = responseData.CustomerNumber;
            order.CooperativeNumber            = responseData.CooperativeNumber;
            order.OrderNumber                  = responseData.OrderNumber ;
            order.DeliveryNumber               = responseData.DeliveryNumber;
            order.FarmId                       = DataParsingHelper.NullableGuidToString(responseData.FarmId);
            order.RequiredDeliveryFrom         = responseData.RequiredDeliveryFrom;
            order.RequiredDeliveryTo           = responseData.RequiredDeliveryTo;
            order.EstimatedDelivery            = responseData.EstimatedDelivery;
            order.DeliveredTime                = responseData.DeliveredTime;
            order.RejectReason                 = (int?)responseData.RejectReason;
            order.SameAsDeliveryAddress        = responseData.SameAsDeliveryAddress;
            order.Remarks                      = responseData.Remarks;
            // OrderRef lands in OrderReference. Ctime and Mtime fill the base model's created and
            // modified times.
            order.OrderReference               = responseData.OrderRef;
            order.CreatedTime                  = responseData.Ctime;
            order.ModifiedTime                 = responseData.Mtime;
            
            return order;
        }
        
        public static OrderItem ToOrderItemModel(this OrderItemResponse responseData, string orderId)
        {
            var item    = new OrderItem();
            item.Id = orderId;
            item.SiloId = DataParsingHelper.NullableGuidToString(responseData.SiloId);
            item.ComponentId = DataParsingHelper.NullableGuidToString(responseData.ComponentId);
            // Stored as decimal? locally. ToApiModel converts it back to double when the order is
            // sent.
            item.Quantity = (decimal?)responseData.Quantity;
            item.GPSLocation = responseData.GPSLocation;
            item.Remarks = responseData.Remarks;
            return item;
        }

        public static OrderAttachment ToOrderAttachmentModel(this OrderAttachmentResponse responseData, string orderId)
        {
            var item    = new OrderAttachment();
            item.OrderId = orderId;
            item.Caption = responseData.Caption;
            item.FileName = responseData.FileName;
            item.Type = responseData.Type;
            item.Size = responseData.Size;
            item.Url = responseData.Url;
            // Copied without conversion into a non-nullable long.
            item.ExpiryTicks = responseData.ExpiryTicks;
            return item;
        }
    }
}
