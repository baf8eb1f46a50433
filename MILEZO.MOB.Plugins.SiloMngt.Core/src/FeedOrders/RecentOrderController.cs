/*
 * Loads the selected farm's feed orders and turns the open ones into display rows for a
 * recent-orders list. GetData asks the order API for all orders and keeps those whose status is
 * set and is neither delivered nor rejected, newest modification first. For each kept order it
 * binds fresh property objects to format the supplier, creation date and status as text. Save and
 * restore serialize the finished rows directly.
 */
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.FeedOrders.Orders;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Masterdata.FeedSuppliers;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.SiloMngt.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using OrderProperty = MILEZO.MOB.Data.FeedOrders.Orders.OrderProperty;
using MILEZO.Shared.Plugins.FeedMgmt.Web.V1;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders
{
    public class RecentOrderController : CoreController
    {
        private readonly IDatabaseService mDbService;
        private readonly OrderApiManager mOrderApiManager;
        private readonly ApplicationSettings mAppSettings;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;
        private readonly FeedSupplierManager mFeedSupplierManager;

        public string Title => SiloMngtStrings.OrderHistory_Title;

        public RecentOrderController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, OrderApiManager orderApiManager, ApplicationSettings appSettings, FarmTimeZoneHelper farmTimeZoneHelper, FeedSupplierManager feedSupplierManager) : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mOrderApiManager = orderApiManager;
            mAppSettings = appSettings;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
            mFeedSupplierManager = feedSupplierManager;
        }

        public Task<MilezoEventArgs<List<OrderViewModel>>> GetData()
        {
            return PerformTask("RecentOrderController.GetData", async ct =>
            {
                var result = await mOrderApiManager.GetAll(mAppSettings.SelectedFarm, ct);
                // An API error is returned as is, without building any rows.
                if (result.HasError) return new MilezoEventArgs<List<OrderViewModel>>(result);

                var data = new MilezoEventArgs<List<OrderViewModel>>();
                // When the call succeeds but returns no list, Data stays unset rather than
                // becoming an empty list.
                if (result.Data != null)
                {
                    // Orders with no status are dropped along with delivered and rejected ones, so
                    // a null status never reaches the status display.
                    var list = result.Data.FindAll(o => o.OrderObj.Status.HasValue && o.OrderObj.Status != (int)OrderStatus.Delivered && o.OrderObj.Status != (int)OrderStatus.Rejected)
                        .OrderByDescending(t => t.OrderObj.ModifiedTime)
                        .ToList();

                    var viewList = new List<OrderViewModel>();
                    foreach (var item in list)
                    {
                        var viewItem = new OrderViewModel();
                        viewItem.OrderId = item.OrderObj.Id;
                        // A missing or empty order number shows as "-".
                        viewItem.OrderNumber = string.IsNullOrEmpty(item.OrderObj.OrderNumber) ? "-" : item.OrderObj.OrderNumber;
                        // Each property is bound to the order and initialized before GetDisplay,
                        // and a new instance is made per order so no state carries over between
                        // rows.
                        var supplierProperty = new OrderProperty.FeedSupplierIdProperty(mFeedSupplierManager);
                        supplierProperty.Obj = item.OrderObj;
                        supplierProperty.Initialize();
                        viewItem.FeedSupplierName = supplierProperty.GetDisplay();
                        var dateProperty = new OrderProperty.CreatedTimeProperty(mFarmTimeZoneHelper);
                        dateProperty.Obj = item.OrderObj;
                        dateProperty.Initialize();
                        viewItem.Date = dateProperty.GetDisplay();
                        var statusProperty = new OrderProperty.StatusProperty();
                        statusProperty.Obj = item.OrderObj;
                        statusProperty.Initialize();
                        viewItem.Status = statusProperty.GetDisplay();
                        viewList.Add(viewItem);
                    }

                    data.Data = viewList;
                }
                return data;
            }, null);
        }

        public string SaveInstanceState(List<OrderViewModel> data)
        {
            return data.Serialize();
        }

        public List<OrderViewModel> RestoreInstanceState(string value)
        {
            // No rebuild is needed here, unlike the confirm-delivery state, because the rows
            // already hold display strings.
            return value.Deserialize<List<OrderViewModel>>();
        }
    }
}
