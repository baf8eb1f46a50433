/*
 * Handles feed orders: the inherited resource operations run on feedmanagement/orders with
 * OrderRequest, OrderResponse and OrderGetObjsParam, and three extra methods move an order through
 * confirmation, delivery and rejection by PUT, each typed to return an OrderResponse.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.FeedMgmt.Web.V1;
using MOB.Common.Api;
using MOB.Common.Http;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Api.FeedOrders.Orders
{
    public class OrderApi : BaseResourcesApi<OrderResponse, OrderRequest, OrderGetObjsParam>
    {
        public override string ReqUri => "feedmanagement/orders";

        public OrderApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService)
        {
        }

        /// <summary>
        /// The three state changes spell out their full paths instead of building on ReqUri, so a
        /// change to ReqUri does not move them; orderId travels as a separate argument to
        /// ExecutePut.
        /// </summary>
        public Task<ApiEventArgs<OrderResponse>> ConfirmOrder(string orderId, OrderConfirmedRequest data, HttpConfig config, CancellationToken ct) =>
            ExecutePut<OrderConfirmedRequest, OrderResponse>("feedmanagement/orders/confirmed", orderId, data, config, ct);

        public Task<ApiEventArgs<OrderResponse>> ConfirmDelivery(string orderId, OrderDeliveredRequest data, HttpConfig config, CancellationToken ct) =>
            ExecutePut<OrderDeliveredRequest, OrderResponse>("feedmanagement/orders/delivered", orderId, data, config, ct);

        public Task<ApiEventArgs<OrderResponse>> CancelOrder(string orderId, OrderRejectRequest data, HttpConfig config, CancellationToken ct) =>
            ExecutePut<OrderRejectRequest, OrderResponse>("feedmanagement/orders/rejected", orderId, data, config, ct);
    }
}
