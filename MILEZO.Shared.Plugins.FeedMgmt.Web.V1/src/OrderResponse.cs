/*
 * Defines the order output shape and its two enums. OrderResponse repeats OrderRequest's fields
 * with non-nullable ids and adds order, delivery, customer and cooperative numbers, a farm name, a
 * reference, line items and attachments.
 */
using System;
using System.Collections.Generic;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.FeedMgmt.Web.V1
{
    public class OrderResponse : BaseResponseDto
    {
        /// <summary>
        /// Non-nullable, so an unset status defaults to Suggested, the enum's zero value.
        /// </summary>
        public OrderStatus Status { get; set; }
        public Guid Id { get; set; }
        public Guid FeedSupplierId { get; set; }
        public Guid FMSupplierId { get; set; }
        public string CustomerNumber { get; set; }
        public string CooperativeNumber { get; set; }
        public string OrderNumber { get; set; }
        public string DeliveryNumber { get; set; }
        public string FarmName { get; set; }
        public Guid FarmId { get; set; }
        public long? RequiredDeliveryFrom { get; set; }
        public long? RequiredDeliveryTo { get; set; }
        public long? EstimatedDelivery { get; set; }
        public long? DeliveredTime { get; set; }
        public RejectReason? RejectReason { get; set; }
        public bool? SameAsDeliveryAddress { get; set; }
        public string Remarks { get; set; }
        public string OrderRef { get; set; }

        public IEnumerable<OrderItemResponse> Components { get; set; }
        public IEnumerable<OrderAttachmentResponse> Attachments { get; set; }
    }
    /// <summary>
    /// Values run 0 to 7 in declaration order; reordering changes any stored numeric value.
    /// </summary>
    public enum OrderStatus
    {
         Suggested,
         Ordering,
         Ordered,
         Confirmed,
         Loaded,
         Delivered,
         Rejected,
         Cancelled
    }

    /// <summary>
    /// Numbered 0 to 3 in order, with SupplierCancel as 0.
    /// </summary>
    public enum RejectReason
    {
        SupplierCancel,
        CustomerCancel,
        NotEnoughInformation,
        EmailNotDelivered
    }
}
