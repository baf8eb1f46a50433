/*
 * Order input as plain properties: ids, a delivery window, delivered time, reject reason, remarks
 * and a list of OrderItemRequest lines.
 */
using System;
using System.Collections.Generic;

namespace MILEZO.Shared.Plugins.FeedMgmt.Web.V1
{
    public class OrderRequest
    {
        public Guid? Id { get; set; }
        public Guid? FarmId { get; set; }
        /// <summary>
        /// Non-nullable, so an omitted supplier id becomes Guid.Empty, unlike the nullable ids
        /// around it.
        /// </summary>
        public Guid FeedSupplierId { get; set; }
        public long? RequiredDeliveryFrom { get; set; }
        public long? RequiredDeliveryTo { get; set; }
        public long? DeliveredTime { get; set; }
        public RejectReason? RejectReason { get; set; }
        public bool? SameAsDeliveryAddress { get; set; }
        public string Remarks { get; set; }
        public IEnumerable<OrderItemRequest> Components { get; set; }

        public OrderRequest()
        {
        }
    }
}
