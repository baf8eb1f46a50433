/*
 * Prepares a single feed order line for editing and merges it back into the order.
 * GetOrderItemData picks the line, either the one passed in or a new one with the silo and
 * component preselected when only one choice exists, and binds editor properties to it using the
 * supplier's minimum and maximum order amounts. ConfirmNewOrderItem then moves that pending line
 * into the order's line list. Every method reads and fills the FeedOrderObjectData it receives.
 * SaveInstanceState and RestoreInstanceState carry that object through serialized text, and the
 * editors are rebuilt on restore.
 */
using System;
using System.Collections.Generic;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using System.Linq;
using MILEZO.MOB.Core;
using System.Threading.Tasks;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.FeedOrders.Orders;
using MILEZO.MOB.Data.Masterdata.FeedSuppliers;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Masterdata;
using MILEZO.MOB.Plugins.SiloMngt.Core.Resources;
using MILEZO.MOB.Data.Masterdata.Components;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Silos;
using MILEZO.MOB.Data.Permissions;
using OrderItemProperty = MILEZO.MOB.Data.FeedOrders.Orders.OrderItemProperty;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders
{
	/// <summary>
	/// Keeps no per-screen state of its own; all screen state lives in the FeedOrderObjectData
	/// passed to each method.
	/// </summary>
	public class EditOrderItemController : CoreController
	{
        public string Title
        {
            get
            {
                return SiloMngtStrings.FeedOrder_Title;
            }
        }
        /// <summary>
        /// Evaluated on every read, not cached, so properties built later use the permission as it
        /// stands at that moment.
        /// </summary>
        public bool HasWritePermission
        {
            get
            {
                return MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_SILO);
            }
        }
        

        private readonly IDatabaseService mDbService;
        private readonly FeedSupplierManager mFeedSupplierManager;
        private readonly ComponentManager mComponentManager;
        private readonly OrderApiManager mOrderApiManager;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;
        private readonly SiloManager mSiloManager;
        private readonly ApplicationSettings mAppSettings;


        public EditOrderItemController(
            ITaskSchedulerProvider schedulerProvider,
            IDatabaseService dbService,
            OrderApiManager orderApiManager,
            FeedSupplierManager feedSupplierManager,
            ComponentManager componentManager,
            FarmTimeZoneHelper farmTimeZoneHelper,
            SiloManager siloManager,
            ApplicationSettings appSettings
        ) : base(schedulerProvider.MediumPriorityScheduler)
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
        /// Runs as a background task and fills data in place. The pending line goes into
        /// NewOrderItemObj, its editors go into PropertyList, and the same object is returned in
        /// the result. Passing editOrderItem edits that line; null starts a new one.
        /// </summary>
        public Task<MilezoEventArgs<FeedOrderObjectData>> GetOrderItemData(FeedOrderObjectData data, OrderItem editOrderItem = null)
        {
            return PerformTask("EditOrderItemController.GetOrderItemData", ct => {

                using (var connection = mDbService.CreateReadable())
                {
                    // A missing supplier, or a limit that is not set, gives 0 for that bound. For
                    // example, MinOrderAmount 500 and MaxOrderAmount null give min 500 and max 0.
                    decimal minOrderAmount = 0, maxOrderAmount = 0;
                    FeedSupplier suppObj = this.mFeedSupplierManager.GetData(connection, data.OrderObj.FeedSupplierId);
                    if (suppObj != null)
                    {
                        minOrderAmount = (suppObj.MinOrderAmount.HasValue) ? suppObj.MinOrderAmount.Value : 0;
                        maxOrderAmount = (suppObj.MaxOrderAmount.HasValue) ? suppObj.MaxOrderAmount.Value : 0;
                    }
                    if (editOrderItem != null)
                    {
                        // The given line object itself is bound to the editors, not a copy, so
                        // edits change that object directly.
                        data.NewOrderItemObj = editOrderItem;
                        data.PropertyList = GetOrderItemProperties(data.OrderObj, editOrderItem, minOrderAmount, maxOrderAmount);
                    }
                    else
                    {
                        OrderItem newOrderItem = new OrderItem();
                        //Fill Default Value for SiloId and Component if they have only one available value
                        List<Silo> siloList = mSiloManager.GetDataQueryBySelectedFarm(connection).ToList();
                        // With zero silos or with several, SiloId keeps the value new OrderItem
                        // gives it.
                        if(siloList.Count()==1)
                        {
                            Silo firstSelectedSilo = siloList.First();
                            newOrderItem.SiloId=firstSelectedSilo.Id;
                           
                        }
                        List<Component> compList = mComponentManager.GetDataQueryBySelectedFarm(connection).ToList();
                        // Only components of the order's supplier count. A farm with two
                        // components, one of them from this supplier, still gets that one
                        // preselected.
                        compList = compList.FindAll(d => d.FeedSupplierId == data.OrderObj.FeedSupplierId);
                        if(compList.Count()==1)
                        {
                            Component firstSelectedComp = compList.First();
                            newOrderItem.ComponentId = firstSelectedComp.Id;
                        }
                        data.NewOrderItemObj = newOrderItem;
                        data.PropertyList = GetOrderItemProperties(data.OrderObj,newOrderItem, minOrderAmount, maxOrderAmount);
                    }
                    return PackageTaskResult<FeedOrderObjectData>(data);
                }


            }, null, TaskCreationOptions.DenyChildAttach);
        }
        /// <summary>
        /// Adds the pending line if no line with the same Id is present, otherwise replaces that
        /// line with it, so an edit made on a restored copy is kept. The pending line is always
        /// cleared afterwards.
        /// </summary>
        public FeedOrderObjectData ConfirmNewOrderItem(FeedOrderObjectData data)
        {
            int index = data.OrderItemObjs.FindIndex(o => o.Id == data.NewOrderItemObj.Id);
            if (index < 0)
            {
                data.OrderItemObjs.Add(data.NewOrderItemObj);
            }
            else
            {
                data.OrderItemObjs[index] = data.NewOrderItemObj;
            }
            data.NewOrderItemObj = null;
            return data;
        }
        /// <summary>
        /// Serializes the whole object, including the order and the pending line, into text that
        /// RestoreInstanceState reads back.
        /// </summary>
        public String SaveInstanceState(FeedOrderObjectData data)
        {
            return data.Serialize();
        }
        public FeedOrderObjectData RestoreInstanceState(String value)
        {
           
            FeedOrderObjectData data = ObjectToJsonExtensions.Deserialize<FeedOrderObjectData>(value);

            decimal minOrderAmount = 0, maxOrderAmount = 0;
            // PropertyList is rebuilt rather than taken from the text, because the property
            // objects are built around this controller's managers and settings. Supplier limits
            // are read again as in GetOrderItemData, here without an explicit connection.
            FeedSupplier suppObj = this.mFeedSupplierManager.GetData(data.OrderObj.FeedSupplierId);
            if (suppObj != null)
            {
                minOrderAmount = (suppObj.MinOrderAmount.HasValue) ? suppObj.MinOrderAmount.Value : 0;
                maxOrderAmount = (suppObj.MaxOrderAmount.HasValue) ? suppObj.MaxOrderAmount.Value : 0;
            }
            data.PropertyList = GetOrderItemProperties(data.OrderObj, data.NewOrderItemObj, minOrderAmount, maxOrderAmount); ;
            return data;

        }
        /// <summary>
        /// Builds four editors in a fixed order: silo, component (which also receives the order),
        /// amount, and the order amount limit. The returned list keeps that order.
        /// </summary>
        List<IObjProperty> GetOrderItemProperties(Order orderObj, OrderItem orderItemObj, decimal minAmountOrder, decimal maxAmountOrder)
        {
            List<BaseObjProperty<OrderItem>> propList = new List<BaseObjProperty<OrderItem>>();
            
            propList.Add(new OrderItemProperty.SiloIdProperty(this.mSiloManager));

            propList.Add(new OrderItemProperty.ComponentIdProperty(this.mComponentManager,orderObj));

            var amountProp = new OrderItemProperty.AmountProperty(this.mAppSettings);
            // The same bounds go to both the amount editor and the limit property, so a 0 from a
            // missing supplier limit reaches both.
            amountProp.Min = minAmountOrder;
            amountProp.Max = maxAmountOrder;
            
            propList.Add(amountProp);


            var orderAmountLimitProp = new OrderItemProperty.OrderAmountLimitProperty(minAmountOrder, maxAmountOrder, this.mAppSettings);
            propList.Add(orderAmountLimitProp);

            //Initialize result properties            
            foreach (var objProp in propList)
            {
                // Obj must be set before Initialize, so each property initializes against the
                // bound line.
                objProp.Obj = orderItemObj;
                objProp.Initialize();
            }
           propList=propList.Select(p =>
            {
                // The OR keeps an already read-only property read-only. Lacking WRITE_SILO makes
                // every property read-only, and having it makes none editable. Select changes and
                // returns the same instances.
                p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasWritePermission;
                return p;
            }).ToList();
            return propList.Cast<IObjProperty>().ToList();
        }
    }
}
