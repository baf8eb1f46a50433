/*
 * Builds the list view of all items in a feed order, each shown as one combined property.
 * GetOrderItemListData and RestoreInstanceState both rebuild PropertyList from the order and its
 * current items. GetDataCopy creates a new FeedOrderObjectData with new OrderItem objects, so the
 * copy can be changed without touching the original's items. GetOrderItemListProperties builds
 * component, silo and amount properties for each item and wraps them in a ComponentInfoProperty
 * keyed by the item's position.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.FeedOrders.Orders;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Masterdata.Components;
using MILEZO.MOB.Data.Masterdata.FeedSuppliers;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Silos;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders.Property;
using MILEZO.MOB.Plugins.SiloMngt.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using OrderItemProperty = MILEZO.MOB.Data.FeedOrders.Orders.OrderItemProperty;
using System;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders
{
    public class NewOrderItemListController : CoreController
    {
        public string Title => SiloMngtStrings.FeedOrder_Title;

        /// <summary>
        /// Read on every access.
        /// </summary>
        public bool HasWritePermission => MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_SILO);

        private readonly IDatabaseService mDbService;
        private readonly FeedSupplierManager mFeedSupplierManager;

        private readonly ComponentManager mComponentManager;

        private readonly OrderApiManager mOrderApiManager;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;
        private readonly SiloManager mSiloManager;
        private readonly ApplicationSettings mAppSettings;

        public NewOrderItemListController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService,
            OrderApiManager orderApiManager, FeedSupplierManager feedSupplierManager, ComponentManager componentManager,
            FarmTimeZoneHelper farmTimeZoneHelper, SiloManager siloManager, ApplicationSettings appSettings) : base(schedulerProvider.MediumPriorityScheduler)
        {
            this.mDbService = dbService;
            this.mOrderApiManager = orderApiManager;
            this.mFeedSupplierManager = feedSupplierManager;
            this.mComponentManager = componentManager;
            this.mFarmTimeZoneHelper = farmTimeZoneHelper;
            this.mSiloManager = siloManager;
            this.mAppSettings = appSettings;
        }

        /// <summary>
        /// Get Order Item List Data.
        /// </summary>
        /// <returns>The task.</returns>
        public Task<MilezoEventArgs<FeedOrderObjectData>> GetOrderItemListData(FeedOrderObjectData data)
        {
            // No database access happens here. The task only rebuilds PropertyList on the given
            // data and returns the same instance.
            return this.PerformTask("NewOrderItemListController.GetData", ct =>
            {
                data.PropertyList = GetOrderItemListProperties(data.OrderObj, data.OrderItemObjs);
                return this.PackageTaskResult(data);
            });
        }

        public FeedOrderObjectData GetDataCopy(FeedOrderObjectData oriData)
        {
            // Relies on the FeedOrderObjectData constructor creating OrderItemObjs, because items
            // are added to it directly.
            var newData = new FeedOrderObjectData();
            foreach (var orderItem in oriData.OrderItemObjs)
            {
                // Only Id, ComponentId, SiloId and Quantity are copied into the new item.
                var newItem = new OrderItem();
                newItem.Id = orderItem.Id;
                newItem.ComponentId = orderItem.ComponentId;
                newItem.SiloId = orderItem.SiloId;
                newItem.Quantity = orderItem.Quantity;
                newData.OrderItemObjs.Add(newItem);
            }
            // Only OrderItemObjs and PropertyList are filled on the copy. The properties are built
            // against the original's OrderObj.
            newData.PropertyList = GetOrderItemListProperties(oriData.OrderObj, newData.OrderItemObjs);
            return newData;
        }

        public string SaveInstanceState(FeedOrderObjectData data)
        {
            return data.Serialize();
        }

        public FeedOrderObjectData RestoreInstanceState(string value)
        {
            // After deserializing, PropertyList is rebuilt from the restored order and items.
            FeedOrderObjectData data = value.Deserialize<FeedOrderObjectData>();
            data.PropertyList = GetOrderItemListProperties(data.OrderObj, data.OrderItemObjs);
            return data;
        }

        private List<IObjProperty> GetOrderItemListProperties(Order orderObj, List<OrderItem> objs)
        {
            List<ComponentInfoProperty> li = new List<ComponentInfoProperty>();
            // The position becomes the key: the third item gets "2". Keys follow list order, so
            // reordering or removing items changes them.
            int i = 0;
            foreach (OrderItem obj in objs)
            {
                // Each sub-property is bound to the item and initialized before
                // ComponentInfoProperty receives it. The wrapper is then bound and initialized in
                // the same way.
                var p1 = new OrderItemProperty.ComponentIdProperty(mComponentManager, orderObj);
                p1.Obj = obj; p1.Initialize();
                var p2 = new OrderItemProperty.SiloIdProperty(mSiloManager);
                p2.Obj = obj; p2.Initialize();
                var p3 = new OrderItemProperty.AmountProperty(mAppSettings);
                p3.Obj = obj; p3.Initialize();
                var prop = new ComponentInfoProperty(i.ToString(), p1, p2, p3);
                prop.Obj = obj; prop.Initialize();
                li.Add(prop);
                i += 1;
            }

            // An empty item list gives an empty property list.
            return li.Cast<IObjProperty>().ToList();
        }
    }
}
