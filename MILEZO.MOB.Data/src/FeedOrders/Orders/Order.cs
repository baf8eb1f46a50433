/*
 * Holds one feed order as the app keeps it locally. Ids and numbers are strings, times are
 * nullable long values, and status and reject reason are nullable ints. ToOrderModel fills it from
 * a server response, and ToApiModel reads part of it back when building a request.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.Shared.Plugins.FeedMgmt.Web.V1;

namespace MILEZO.MOB.Data.FeedOrders.Orders
{
    public class Order : BaseModel
    {
        public int? Status { get; set; }

        public string Email { get; set; }

        public string FeedSupplierId { get; set; }

        /// <summary>
        /// When this equals the empty GUID string, ProcessOrderResponse replaces Email with the
        /// email stored for FeedSupplierId.
        /// </summary>
        public string FMSupplierId { get; set; }

        public string CustomerNumber { get; set; }
        
        public string CooperativeNumber { get; set; }

        public string OrderNumber { get; set; }

        public string DeliveryNumber { get; set; }

        public string FarmId { get; set; }

        public long? RequiredDeliveryFrom { get; set; }

        public long? RequiredDeliveryTo { get; set; }

        public long? EstimatedDelivery { get; set; }

        public long? DeliveredTime { get; set; }

        public int? RejectReason { get; set; }
        //Same address as delivery location?
        public bool? SameAsDeliveryAddress { get; set; }

        public string Remarks { get; set; }
        //Order Reference
        public string OrderReference { get; set; }

        public Order() {}
    }
}
