/*
 * Loads the selected farm's order history as display-ready rows. GetData asks the order API for
 * all orders and passes any error back unchanged in kind. It keeps only Rejected or Delivered
 * orders, newest modification first. Each order becomes an OrderViewModel whose strings come from
 * the Order property classes. SaveInstanceState and RestoreInstanceState serialize these finished
 * rows, so restoring does not call the API again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.FeedOrders.Orders;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Masterdata.FeedSuppliers;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.SiloMngt.Core.Resources;
using MOB.Common;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using OrderProperty = MILEZO.MOB.Data.FeedOrders.Orders.OrderProperty;
using MILEZO.Shared.Plugins.FeedMgmt.Web.V1;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders
{
    public class OrderHistoryController : CoreController
    {
        public string Title => SiloMngtStrings.OrderHistory_Title;

        private readonly IDatabaseService mDbService;

        private readonly OrderApiManager mOrderApiManager;
        private readonly ApplicationSettings mAppSettings;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;
        private readonly FeedSupplierManager mFeedSupplierManager;

        public OrderHistoryController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService,
            OrderApiManager orderApiManager, ApplicationSettings appSettings, FarmTimeZoneHelper farmTimeZoneHelper,
            FeedSupplierManager feedSupplierManager) : base(schedulerProvider.MediumPriorityScheduler)
        {
            this.mDbService = dbService;
            this.mOrderApiManager = orderApiManager;
            this.mAppSettings = appSettings;
            this.mFarmTimeZoneHelper = farmTimeZoneHelper;
            this.mFeedSupplierManager = feedSupplierManager;
        }

        /// <summary>
        /// Get the delivered and cancelled orders.
        /// </summary>
        public Task<MilezoEventArgs<List<OrderViewModel>>> GetData()
        {
            return this.PerformTask("OrderHistoryController.GetData", async ct =>
            {
                // The cancellation token from PerformTask is passed on to the API call.
                MilezoEventArgs<List<OrderData>> ret = await mOrderApiManager.GetAll(mAppSettings.SelectedFarm, ct);
                // The API result goes into the constructor of the view-model args type, and the
                // method returns without building any rows.
                if (ret.HasError)
                    return new MilezoEventArgs<List<OrderViewModel>>(ret);

                List<OrderViewModel> vms = new List<OrderViewModel>();
                // A null Data is not treated as an error; it gives an empty list.
                if(ret.Data != null)
                {
                    // Orders without a Status are skipped. Sorting is by ModifiedTime, descending,
                    // so an order delivered later comes before one rejected earlier.
                    foreach(var orderData in ret.Data.FindAll(o => o.OrderObj.Status.HasValue && (o.OrderObj.Status.Value == (long) OrderStatus.Rejected 
                        || o.OrderObj.Status.Value == (long)OrderStatus.Delivered)).OrderByDescending(t => t.OrderObj.ModifiedTime).ToList())
                    {
                        OrderViewModel vm = new OrderViewModel();
                        vm.OrderId = orderData.OrderObj.Id;
                        // A null or empty order number is shown as "-".
                        vm.OrderNumber = string.IsNullOrEmpty(orderData.OrderObj.OrderNumber) ? "-" : orderData.OrderObj.OrderNumber;

                        // Each display string is made the same way: create a property bound to the
                        // order, call Initialize, then call GetDisplay. The supplier name is
                        // resolved through the supplier manager.
                        var p = new OrderProperty.FeedSupplierIdProperty(mFeedSupplierManager) { Obj = orderData.OrderObj };
                        p.Initialize();
                        vm.FeedSupplierName = p.GetDisplay();

                        // The shown date is CreatedTime, formatted through the farm time zone
                        // helper, even though the list is sorted by ModifiedTime.
                        var prop = new OrderProperty.CreatedTimeProperty(mFarmTimeZoneHelper) { Obj = orderData.OrderObj };
                        prop.Initialize();
                        vm.Date = prop.GetDisplay();

                        var p2 = new OrderProperty.StatusProperty() { Obj = orderData.OrderObj };
                        p2.Initialize();
                        vm.Status = p2.GetDisplay();
                        vms.Add(vm);
                    }
                }
                // A successful result carries only Data.
                return new MilezoEventArgs<List<OrderViewModel>>
                {
                    Data = vms,
                };
            });
        }

        public string SaveInstanceState(List<OrderViewModel> data)
        {
            return data.Serialize();
        }

        /// <summary>
        /// Returns exactly the saved rows, with no refresh.
        /// </summary>
        public List<OrderViewModel> RestoreInstanceState(string value)
        {
            return value.Deserialize<List<OrderViewModel>>();
        }
    }

    /// <summary>
    /// All fields are strings that are already formatted for display, so the rows can be serialized
    /// and shown without lookups.
    /// </summary>
    public class OrderViewModel
    {
        public string OrderId { get; set; }
        public string OrderNumber { get; set; }
        public string FeedSupplierName { get; set; }
        public string Date { get; set; }
        public string Status { get; set; }
    }
}
