/*
 * Holds one attachment of a feed order as built by ToOrderAttachmentModel. OrderId ties it to its
 * order, and ExpiryTicks is copied unchanged from the response.
 */
using System;
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.FeedOrders.Orders
{
    public class OrderAttachment : BaseModel
    {
        public string OrderId { get; set; }
        
        public string Caption { get; set; }
        
        public string FileName { get; set; }
        
        public string Type { get; set; }
        
        public string Size { get; set; }
        
        public string Url { get; set; }
        
        public long ExpiryTicks { get; set; }
    
        public OrderAttachment() {}
    }
}
