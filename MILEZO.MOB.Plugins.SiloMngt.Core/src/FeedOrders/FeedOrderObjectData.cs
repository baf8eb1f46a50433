/*
 * Holds one feed order's state, shared by the new-order and confirm-order controllers: the order,
 * its items, attachments, a draft item and the UI property list. The constructor makes every
 * member non-null, and Validate runs the checks of each property in the list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.FeedOrders.Orders;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders
{
    public class FeedOrderObjectData
    {
        [DataMember]
        public Order OrderObj { get; set; }

        [DataMember]
        public List<OrderItem> OrderItemObjs { get; set; }

        [DataMember]
        public List<OrderAttachment> OrderAttachmentObjs { get; set; }

        /// <summary>
        /// Marked IgnoreDataMember; both controllers rebuild it after restoring saved state.
        /// </summary>
        [IgnoreDataMember]
        public List<IObjProperty> PropertyList { get; set; }

        [DataMember]
        public OrderItem NewOrderItemObj { get; set; }

        public FeedOrderObjectData()
        {
            OrderObj = new Order();
            OrderItemObjs = new List<OrderItem>();
            OrderAttachmentObjs = new List<OrderAttachment>();
            NewOrderItemObj = new OrderItem();
            PropertyList = new List<IObjProperty>();
        }

        /// <summary>
        /// Returns at the first property error in list order. An empty list or no errors yields a
        /// default MilezoEventArgs.
        /// </summary>
        public MilezoEventArgs Validate()
        {
            foreach (IObjProperty property in PropertyList)
            {
                global::MOB.Common.Error.MobErrorInfo errorInfo = property.Validate();
                if (errorInfo != null)
                {
                    return new MilezoEventArgs(errorInfo);
                }
            }
            return new MilezoEventArgs();
        }
    }
}
