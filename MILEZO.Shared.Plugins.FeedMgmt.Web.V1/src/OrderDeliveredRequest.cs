/*
 * Holds an order number, an optional delivered time and remarks; each defaults to null.
 */
namespace MILEZO.Shared.Plugins.FeedMgmt.Web.V1
{
    public class OrderDeliveredRequest
    {
        public string OrderNumber { get; set; }
        public long? DeliveredTime { get; set; }
        public string Remarks { get; set; }

        public OrderDeliveredRequest()
        {
        }
    }
}
