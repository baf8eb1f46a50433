/*
 * Parameterless request type with no properties, so it carries no data.
 */
namespace MILEZO.Shared.Plugins.FeedMgmt.Web.V1
{
    public class OrderConfirmedRequest
    {
        public OrderConfirmedRequest()
        {
        }
    }
}
