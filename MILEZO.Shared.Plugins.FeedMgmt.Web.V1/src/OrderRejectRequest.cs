/*
 * Optional reject reason plus remarks; RejectReason stays null when not supplied.
 */
namespace MILEZO.Shared.Plugins.FeedMgmt.Web.V1
{
    public class OrderRejectRequest
    {
        public RejectReason? RejectReason { get; set; }
        public string Remarks { get; set; }

        public OrderRejectRequest()
        {
        }
    }
}
