/*
 * Groups one order with its item and attachment lists. The constructor creates all three, so none
 * of them is null on a new instance.
 */
using System.Collections.Generic;

namespace MILEZO.MOB.Data.FeedOrders.Orders
{
    public class OrderData
    {
        public Order OrderObj { get; set; }
        public List<OrderItem> OrderItemList { get; set; }
        public List<OrderAttachment> OrderAttachmentList { get; set; }

        public OrderData()
        {
            OrderObj = new Order();
            OrderItemList = new List<OrderItem>();
            OrderAttachmentList = new List<OrderAttachment>();
        }
    }
}
