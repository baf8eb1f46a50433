/*
 * Wraps the feed order web API. Each public method builds a request and awaits one OrderApi call
 * with the configuration from GetApiConfig(true), then turns the outcome into MilezoEventArgs. A
 * failed call becomes a Cancelled result if the response says it was cancelled, and an error
 * result otherwise. Successful responses go through ProcessOrderResponse, which maps the order,
 * its components and its attachments to local models. For orders whose FMSupplierId is the empty
 * GUID, it also takes the email from local feed supplier data inside a readable database unit.
 * Mapping failures come back as an ApiProcessDataError result instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.FeedOrders.Orders;
using MILEZO.MOB.Data.Error;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Masterdata.FeedSuppliers;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Plugins.FeedMgmt.Web.V1;
using MOB.Common.Data;
using MOB.Common.DB;
using MOB.Common.Error;
using MOB.Common.Http;

namespace MILEZO.MOB.Data.FeedOrders.Orders
{
    public class OrderApiManager : BaseApiManager
    {
        public string ResourceId { get; }
        
        private readonly OrderApi mApi;
        /// <summary>
        /// Used only by ProcessOrderResponse to look up a feed supplier's email.
        /// </summary>
        private readonly FeedSupplierManager mFeedSupplierManager;

        /// <summary>
        /// dbService, appSettings and dataChangedNotifier go to BaseApiManager. The mDbService and
        /// mErrorHelper members used below are not declared in this class.
        /// </summary>
        public OrderApiManager(
            OrderApi               api, 
            ApplicationSettings    appSettings, 
            FeedSupplierManager feedSupplierManager, 
            IDatabaseService       dbService, 
            IDataChangedNotifier dataChangedNotifier
        ) : base(dbService, appSettings, dataChangedNotifier)
        {
            ResourceId       = @"feedmanagement/orders";
            mApi             = api;
            mFeedSupplierManager = feedSupplierManager;
        }

        /// <summary>
        /// Fetches the orders of one farm. An item whose mapping fails is dropped from the list and
        /// adds no error to the result, so a partial list still comes back as a success. An empty
        /// Items collection yields an empty list.
        /// </summary>
        public async Task<MilezoEventArgs<List<OrderData>>> GetAll(string farmId, CancellationToken ct)
        {
            var getParam = new OrderGetObjsParam();
            getParam.FarmId = farmId;
            
            var resp = await mApi.Get(getParam, GetApiConfig(true), ct);
            
            if (!resp.IsSuccess)
            {
                // Cancellation is tested before the error branch so that a cancelled request is
                // reported as Cancelled and not as an error.
                if (resp.IsCancelled)
                    return new MilezoEventArgs<List<OrderData>>(ResultState.Cancelled);
                
                return new MilezoEventArgs<List<OrderData>>(GetErrorInfo(resp));
            }

            var respList = new List<OrderData>();

            foreach (var respData in resp.Data.Items)
            {
                var orderDataResp = ProcessOrderResponse(respData);
                if (!orderDataResp.HasError)
                {
                    respList.Add(orderDataResp.Data);
                }
            }

            return new MilezoEventArgs<List<OrderData>>() {Data = respList};
        }

        /// <summary>
        /// Fetches one order by id and maps it through ProcessOrderResponse, so a mapping failure
        /// comes back as an error result rather than missing data.
        /// </summary>
        public async Task<MilezoEventArgs<OrderData>> Get(string orderId, CancellationToken ct)
        {
            var resp = await mApi.GetById(orderId, GetApiConfig(true), ct);

            if (!resp.IsSuccess)
            {
                if (resp.IsCancelled)
                    return new MilezoEventArgs<OrderData>(ResultState.Cancelled);
                
                return new MilezoEventArgs<OrderData>(GetErrorInfo(resp));
            }

            return ProcessOrderResponse(resp.Data);
        }

        /// <summary>
        /// Sends a new order built by ToApiModel and returns the server's copy mapped back.
        /// ToApiModel parses ids as GUIDs and is not wrapped in a try block here, so a missing or
        /// malformed id throws before any request is sent.
        /// </summary>
        public async Task<MilezoEventArgs<OrderData>> Post(OrderData reqData, CancellationToken ct)
        {
            var config            = GetApiConfig(true);
            var orderRequestData = reqData.ToApiModel();
            
            var resp = await mApi.Post(orderRequestData, config, ct);
            
            if (!resp.IsSuccess)
            {
                if (resp.IsCancelled)
                    return new MilezoEventArgs<OrderData>(ResultState.Cancelled);
                
                return new MilezoEventArgs<OrderData>(GetErrorInfo(resp));
            }

            return ProcessOrderResponse(resp.Data);
        }

        /// <summary>
        /// Updates an existing order. The path id comes from reqData.OrderObj.Id, and the body is
        /// the same ToApiModel request that Post sends.
        /// </summary>
        public async Task<MilezoEventArgs<OrderData>> Put(OrderData reqData, CancellationToken ct)
        {
            var config         = GetApiConfig(true);
            var saleOrderRequestData = reqData.ToApiModel();
            
            var resp = await mApi.Put(reqData.OrderObj.Id, saleOrderRequestData, config, ct);
            
            if (!resp.IsSuccess)
            {
                if (resp.IsCancelled)
                    return new MilezoEventArgs<OrderData>(ResultState.Cancelled);
                
                return new MilezoEventArgs<OrderData>(GetErrorInfo(resp));
            }

            return ProcessOrderResponse(resp.Data);
        }

        /// <summary>
        /// Sends a new OrderConfirmedRequest with no fields set, so the order id in the call alone
        /// says what is confirmed.
        /// </summary>
        public async Task<MilezoEventArgs<OrderData>> ConfirmOrder(string orderId, CancellationToken ct)
        {
            var saleOrderConfirmedRequestData = new OrderConfirmedRequest();
            
            var resp = await mApi.ConfirmOrder(orderId, saleOrderConfirmedRequestData, GetApiConfig(true), ct);
            
            if (!resp.IsSuccess)
            {
                if (resp.IsCancelled)
                    return new MilezoEventArgs<OrderData>(ResultState.Cancelled);
                
                return new MilezoEventArgs<OrderData>(GetErrorInfo(resp));
            }

            return ProcessOrderResponse(resp.Data);
        }

        /// <summary>
        /// Sends the order number and delivery time with the order id. deliveryTime is passed
        /// through unchanged as a long, like the time fields on Order.
        /// </summary>
        public async Task<MilezoEventArgs<OrderData>> ConfirmDelivery(string orderId, string orderNo,long deliveryTime, CancellationToken ct)
        {
            var saleOrderDeliveredRequestData = new OrderDeliveredRequest();
            saleOrderDeliveredRequestData.OrderNumber = orderNo;
            saleOrderDeliveredRequestData.DeliveredTime = deliveryTime;
            
            var resp = await mApi.ConfirmDelivery(orderId, saleOrderDeliveredRequestData, GetApiConfig(true), ct);
            
            if (!resp.IsSuccess)
            {
                if (resp.IsCancelled)
                    return new MilezoEventArgs<OrderData>(ResultState.Cancelled);
                
                return new MilezoEventArgs<OrderData>(GetErrorInfo(resp));
            }

            return ProcessOrderResponse(resp.Data);
        }

        /// <summary>
        /// Sends the reject reason as the API enum, while the local Order keeps the same reason as
        /// an int.
        /// </summary>
        public async Task<MilezoEventArgs<OrderData>> CancelOrder(string orderId, RejectReason rejectReason, CancellationToken ct)
        {
            var saleOrderRejectRequestData = new OrderRejectRequest();
            saleOrderRejectRequestData.RejectReason = rejectReason;
            
            var resp = await mApi.CancelOrder(orderId, saleOrderRejectRequestData, GetApiConfig(true), ct);
            
            if (!resp.IsSuccess)
            {
                if (resp.IsCancelled)
                    return new MilezoEventArgs<OrderData>(ResultState.Cancelled);
                
                return new MilezoEventArgs<OrderData>(GetErrorInfo(resp));
            }

            return ProcessOrderResponse(resp.Data);
        }

        /// <summary>
        /// Builds an OrderData from one response. Any exception during mapping or during the
        /// supplier lookup is caught and reported as a single ApiProcessDataError. A null response
        /// ends up on that path as well instead of throwing to the caller.
        /// </summary>
        private MilezoEventArgs<OrderData> ProcessOrderResponse(OrderResponse data)
        {
            var resp = new MilezoEventArgs<OrderData>();

            try
            {
                // The readable unit is needed only for the feed supplier lookup and is disposed
                // once the OrderData is built.
                using (DatabaseUnitOfWork unit = mDbService.CreateReadable())
                {
                    var orderData = new OrderData();
                    orderData.OrderObj = data.ToOrderModel();
                    //If FMSupplierId is the empty GUID, another feed supplier is used,
                    //so we get the email from the feed supplier database.
                    if (orderData.OrderObj.FMSupplierId == Guid.Empty.ToString())
                    {
                        var feedSupplierData = mFeedSupplierManager.GetData(unit,orderData.OrderObj.FeedSupplierId);
                        if (feedSupplierData != null)
                            orderData.OrderObj.Email = feedSupplierData.Email;
                    }
                   
                    // A null Components or Attachments collection is skipped instead of failing
                    // the whole order.
                    if(data.Components != null)
                    {
                        foreach (var itemData in data.Components)
                        {
                            // Passes the mapped order's Id so that each item carries it.
                            var orderItem = itemData.ToOrderItemModel(orderData.OrderObj.Id);
                            orderData.OrderItemList.Add(orderItem);
                        }
                    }
                    if(data.Attachments != null)
                    {
                        foreach (var attachData in data.Attachments)
                        {
                            var attach = attachData.ToOrderAttachmentModel(orderData.OrderObj.Id);
                            orderData.OrderAttachmentList.Add(attach);
                        }
                    }
                   
                    resp.Data = orderData;
                    return resp;
                }
            }
            catch (System.Exception)
            {
                // The caught exception is discarded. Callers see only the generic
                // ApiProcessDataError with the default error type.
                var errorInfo = mErrorHelper.GetMobErrorInfo<DataErrorCode>(DataErrorCode.ApiProcessDataError,MobErrorType.Default);
                resp.AddError(errorInfo);
            }

            return resp;
        }
    }
}
