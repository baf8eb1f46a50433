/*
 * Prepares one feed order item for editing inside a FeedOrderObjectData and merges it back into
 * the order's item list. GetOrderItemData reads the order supplier's minimum and maximum order
 * amounts. It then takes either the item being edited or a new item, and builds that item's
 * editable property list. ConfirmNewOrderItem copies the pending NewOrderItemObj into
 * OrderItemObjs by Id and clears it, so it belongs after GetOrderItemData. RestoreInstanceState
 * deserializes the saved data and rebuilds the property list from fresh supplier limits, so the
 * saved NewOrderItemObj is the item it works on.
 */
using System;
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
using MILEZO.MOB.Plugins.SiloMngt.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using OrderItemProperty = MILEZO.MOB.Data.FeedOrders.Orders.OrderItemProperty;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders
{
    public class NewOrderItemController : CoreController
    {
        public string Title => SiloMngtStrings.FeedOrder_Title;

        /// <summary>
        /// Checked again on every access; GetOrderItemProperties uses it to make every property
        /// read-only for users without WRITE_SILO.
        /// </summary>
        public bool HasWritePermission => MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_SILO);

        private readonly IDatabaseService mDbService;

        private readonly FeedSupplierManager mFeedSupplierManager;
        private readonly ComponentManager mComponentManager;

        private readonly OrderApiManager mOrderApiManager;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;
        private readonly SiloManager mSiloManager;
        private readonly ApplicationSettings mAppSettings;

        /// <summary>
        /// Passes the provider's medium-priority scheduler to the base controller.
        /// </summary>
        public NewOrderItemController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService,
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
        /// Get Order Item Data.
        /// </summary>
        /// <returns>The task.</returns>
        public Task<MilezoEventArgs<FeedOrderObjectData>> GetOrderItemData(FeedOrderObjectData data, OrderItem editOrderItem = null)
        {
            // The work runs through PerformTask under this name. The same data instance is changed
            // in place and then wrapped by PackageTaskResult.
            return this.PerformTask("NewOrderItemController.GetOrderItemData", ct =>
            {
                // One readable unit of work serves the supplier, silo and component queries and is
                // disposed when the lambda returns.
                using (var unitOfWork = this.mDbService.CreateReadable())
                {
                    // Each limit stays 0 when the supplier is not found or its value is null. For
                    // example, MinOrderAmount 500 with MaxOrderAmount null gives 500 and 0.
                    decimal minAmountOrder = 0;
                    decimal maxAmountOrder = 0;
                    var supplier = this.mFeedSupplierManager.GetData(unitOfWork, data.OrderObj.FeedSupplierId);
                    if (supplier != null)
                    {
                        minAmountOrder = supplier.MinOrderAmount.HasValue ? supplier.MinOrderAmount.Value : 0;
                        maxAmountOrder = supplier.MaxOrderAmount.HasValue ? supplier.MaxOrderAmount.Value : 0;
                    }

                    if (editOrderItem != null)
                    {
                        // The edited item is the same instance that was passed in, so changes made
                        // through the properties go straight to that object.
                        data.NewOrderItemObj = editOrderItem;
                        data.PropertyList = GetOrderItemProperties(data.OrderObj, editOrderItem, minAmountOrder, maxAmountOrder);
                    }
                    else
                    {
                        OrderItem newOrderItem = new OrderItem();
                        List<Silo> silos = this.mSiloManager.GetDataQueryBySelectedFarm(unitOfWork).ToList();
                        
                        // A silo is chosen in advance only when the selected farm has exactly one.
                        // With none or several, SiloId keeps its default and must be picked.
                        if (silos.Count() == 1)
                        {
                            var silo = silos.First();
                            newOrderItem.SiloId = silo.Id;
                        }

                        List<Component> components = this.mComponentManager.GetDataQueryBySelectedFarm(unitOfWork).ToList();
                        // Components are narrowed to the order's supplier before counting. A farm
                        // with three components, only one from this supplier, gets that one chosen
                        // in advance.
                        components = components.FindAll(d => d.FeedSupplierId == data.OrderObj.FeedSupplierId);
                        if (components.Count() == 1)
                        {
                            var c = components.First();
                            newOrderItem.ComponentId = c.Id;
                        }

                        data.NewOrderItemObj = newOrderItem;
                        data.PropertyList = GetOrderItemProperties(data.OrderObj, newOrderItem, minAmountOrder, maxAmountOrder);
                    }

                    return this.PackageTaskResult(data);
                }
            });
        }

        public FeedOrderObjectData ConfirmNewOrderItem(FeedOrderObjectData data)
        {
            // The first item with the same Id is replaced in place. If no item has that Id, the
            // pending item is appended.
            int index = data.OrderItemObjs.FindIndex(o => o.Id == data.NewOrderItemObj.Id);
            if (index >= 0)
            {
                // Modify Item
                data.OrderItemObjs[index] = data.NewOrderItemObj;
            }
            else
            {
                // Add new
                data.OrderItemObjs.Add(data.NewOrderItemObj);
            }

            // Cleared so the data no longer carries a pending item after it has been merged.
            data.NewOrderItemObj = null;

            return data;
        }

        public string SaveInstanceState(FeedOrderObjectData data)
        {
            return data.Serialize();
        }

        public FeedOrderObjectData RestoreInstanceState(string value)
        {
            FeedOrderObjectData data = value.Deserialize<FeedOrderObjectData>();

            decimal minAmountOrder = 0;
            decimal maxAmountOrder = 0;
            // This GetData overload takes no unit of work, unlike the call in GetOrderItemData.
            // The limits default to 0 in the same way.
            var supplier = this.mFeedSupplierManager.GetData(data.OrderObj.FeedSupplierId);
            if (supplier != null)
            {
                minAmountOrder = supplier.MinOrderAmount.HasValue ? supplier.MinOrderAmount.Value : 0;
                maxAmountOrder = supplier.MaxOrderAmount.HasValue ? supplier.MaxOrderAmount.Value : 0;
            }

            data.PropertyList = GetOrderItemProperties(data.OrderObj, data.NewOrderItemObj, minAmountOrder, maxAmountOrder);
            return data;
        }

        private List<IObjProperty> GetOrderItemProperties(Order orderObj, OrderItem orderItemObj, decimal minAmountOrder, decimal maxAmountOrder)
        {
            // Four properties: silo, component (built with the order), amount with the supplier's
            // Min and Max, and an order-amount-limit property that receives the same two bounds.
            var propList = new List<BaseObjProperty<OrderItem>>()
            {
                new OrderItemProperty.SiloIdProperty(mSiloManager),
                new OrderItemProperty.ComponentIdProperty(mComponentManager, orderObj),
                new OrderItemProperty.AmountProperty(mAppSettings)
            {
                Min = minAmountOrder,
                Max = maxAmountOrder,
            },
                new OrderItemProperty.OrderAmountLimitProperty(minAmountOrder, maxAmountOrder, mAppSettings)
            };
            // Every property is bound to the same item and initialized before its metadata is
            // adjusted below.
            foreach (var prop in propList)
            {
                prop.Obj = orderItemObj;
                prop.Initialize();
            }

            propList = propList.Select(p =>
            {
                // Permission can only tighten access: a property that is already read-only stays
                // read-only, and without write permission every property becomes read-only.
                p.Metadata.ReadOnly = p.Metadata.ReadOnly || !this.HasWritePermission;
                return p;
            }).ToList();

            return propList.Cast<IObjProperty>().ToList();
        }
    }
}
