/*
 * Supplies the list screen of a feed order's lines, building one composite property for each line
 * that shows its component, silo and amount. The FeedOrderObjectData handed in is filled in place
 * and returned. Its serialized form lets the screen be saved and restored, with the properties
 * rebuilt on restore. GetDataCopy gives the screen a separate set of line objects, so edits to the
 * copy do not reach the original lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using System.Threading.Tasks;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Masterdata;
using MILEZO.MOB.Data.Masterdata.Components;
using MILEZO.MOB.Data.Masterdata.FeedSuppliers;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.FeedOrders.Orders;
using MILEZO.MOB.Data.Silos;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Plugins.SiloMngt.Core.Resources;

using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders.Property;
using OrderItemProperty = MILEZO.MOB.Data.FeedOrders.Orders.OrderItemProperty;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders
{
	public class EditOrderItemListController : CoreController
	{
        public string Title
        {
            get
            {
                return SiloMngtStrings.FeedOrder_Title;
            }
        }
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


        public EditOrderItemListController(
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
        /// Rebuilds PropertyList from the current lines on a background task and returns the same
        /// object. No database connection is opened here.
        /// </summary>
        public Task<MilezoEventArgs<FeedOrderObjectData>> GetOrderItemListData(FeedOrderObjectData data)
        {
            return PerformTask("EditOrderItemListController.GetData", ct => {
                data.PropertyList = GetOrderItemListProperties(data.OrderObj, data.OrderItemObjs);
                return PackageTaskResult<FeedOrderObjectData>(data);
            }, null, TaskCreationOptions.DenyChildAttach);
        }


        /// <summary>
        /// Copies only Id, ComponentId, SiloId and Quantity of each line into new OrderItem
        /// objects, so editing a copied line leaves its original untouched. The Id is kept so a
        /// copied line can be matched back by Id. Properties are built with oriData.OrderObj, and
        /// the copy's own OrderObj is not assigned here.
        /// </summary>
        public FeedOrderObjectData GetDataCopy(FeedOrderObjectData oriData)
        {
            FeedOrderObjectData resultData = new FeedOrderObjectData();
            
            foreach(var oriOrderItmObj in oriData.OrderItemObjs)
            {
                OrderItem newOrderItmObj = new OrderItem();
                newOrderItmObj.Id = oriOrderItmObj.Id;
                newOrderItmObj.ComponentId = oriOrderItmObj.ComponentId;
                newOrderItmObj.SiloId = oriOrderItmObj.SiloId;
                newOrderItmObj.Quantity = oriOrderItmObj.Quantity;
                resultData.OrderItemObjs.Add(newOrderItmObj);
            }
            resultData.PropertyList = GetOrderItemListProperties(oriData.OrderObj, resultData.OrderItemObjs);
            return resultData;
        }
        public String SaveInstanceState(FeedOrderObjectData data)
        {
            return data.Serialize();
        }
        public FeedOrderObjectData RestoreInstanceState(String value)
        {
           
            // As in the single-line controller, properties are rebuilt after deserializing rather
            // than restored from the text.
            FeedOrderObjectData data = ObjectToJsonExtensions.Deserialize<FeedOrderObjectData>(value);
            data.PropertyList = GetOrderItemListProperties(data.OrderObj, data.OrderItemObjs);
            return data;

        }
        /// <summary>
        /// Gives each line one ComponentInfoProperty that wraps its component, silo and amount
        /// editors, all bound to that line. Keys come from position, so three lines get "0", "1"
        /// and "2". An empty list gives an empty result.
        /// </summary>
        List<IObjProperty> GetOrderItemListProperties(Order orderObj, List<OrderItem> objs)
        {
            List<ComponentInfoProperty> propList = new List<ComponentInfoProperty>();
            int index = 0;
            foreach (var orderItemObj in objs)
            {

                var componentIdProp = new OrderItemProperty.ComponentIdProperty(this.mComponentManager, orderObj);
                componentIdProp.Obj = orderItemObj;
                componentIdProp.Initialize();

                var siloIdProp = new OrderItemProperty.SiloIdProperty(this.mSiloManager);
                siloIdProp.Obj = orderItemObj;
                siloIdProp.Initialize();

                // No Min or Max is set on this amount editor, unlike in the single-line editor.
                var amountProp = new OrderItemProperty.AmountProperty(this.mAppSettings);
                amountProp.Obj = orderItemObj;
                amountProp.Initialize();


                // The inner properties are initialized first, then the wrapper, once its Obj is
                // set.
                ComponentInfoProperty compInfoProp = new ComponentInfoProperty(index.ToString(), componentIdProp, siloIdProp, amountProp);
                compInfoProp.Obj = orderItemObj;
                compInfoProp.Initialize();
                propList.Add(compInfoProp);
                index++;
            }
            return propList.Cast<IObjProperty>().ToList();
        }
    }
}
