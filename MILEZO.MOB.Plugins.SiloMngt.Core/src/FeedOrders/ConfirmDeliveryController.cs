/*
 * Prepares and submits the delivery confirmation for one feed order. GetConfirmDeliveryData seeds
 * an order with its id and creation time and attaches two form properties, the order number and
 * the delivered date. ConfirmDelivery sends the edited id, number and delivered time to the order
 * API on the medium-priority scheduler. Saved state holds only the order, because the property
 * list is excluded from serialization and is rebuilt on restore.
 */
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.FeedOrders.Orders;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.SiloMngt.Core.Resources;
using MOB.Common.TaskAction;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using OrderProperty = MILEZO.MOB.Data.FeedOrders.Orders.OrderProperty;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders
{
    public class ConfirmDeliveryController : CoreController
    {
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;
        private readonly OrderApiManager mOrderApiManager;

        public string Title => SiloMngtStrings.FeedOrder_ConfirmDelivery;
        public bool HasWritePermission => MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_SILO);

        public ConfirmDeliveryController(ITaskSchedulerProvider schedulerProvider, OrderApiManager orderApiManager, FarmTimeZoneHelper farmTimeZoneHelper) : base(schedulerProvider.MediumPriorityScheduler)
        {
            mOrderApiManager = orderApiManager;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
        }

        public Task<MilezoEventArgs<ConfirmDeliveryObjectData>> GetConfirmDeliveryData(string orderId, long orderDate)
        {
            return PerformTask("ConfirmDeliveryController.GetConfirmDeliveryData", ct =>
            {
                // The nested initializer sets Id and CreatedTime on the Order the constructor
                // already created rather than replacing it, so it depends on OrderObj never being
                // null there.
                var data = new ConfirmDeliveryObjectData()
                {
                    OrderObj = { Id = orderId, CreatedTime = orderDate },
                };
                data.PropertyList = GetConfirmDeliveryPropertiesWithData(data.OrderObj);
                return PackageTaskResult(data);
            }, null);
        }

        public Task<MilezoEventArgs<FeedOrderObjectData>> ConfirmDelivery(ConfirmDeliveryObjectData data)
        {
            return PerformTask("ConfirmDeliveryController.ConfirmDelivery", async ct =>
            {
                // DeliveredTime is read through .Value, so it must be set before this call.
                var submitResult = await mOrderApiManager.ConfirmDelivery(data.OrderObj.Id, data.OrderObj.OrderNumber, data.OrderObj.DeliveredTime.Value, ct);
                // A failed submit passes its error through; success returns empty event args with
                // no order data.
                if (submitResult.HasError) return new MilezoEventArgs<FeedOrderObjectData>(submitResult);
                return new MilezoEventArgs<FeedOrderObjectData>();
            }, null);
        }

        public string SaveInstanceState(ConfirmDeliveryObjectData data)
        {
            return data.Serialize();
        }

        public ConfirmDeliveryObjectData RestoreInstanceState(string value)
        {
            var data = value.Deserialize<ConfirmDeliveryObjectData>();
            // PropertyList is marked IgnoreDataMember and comes back empty, so it is rebuilt and
            // bound to the restored order.
            data.PropertyList = GetConfirmDeliveryPropertiesWithData(data.OrderObj);
            return data;
        }

        private List<IObjProperty> GetConfirmDeliveryPropertiesWithData(Order orderObj)
        {
            var propList = new List<IObjProperty>();

            var prop1 = new OrderProperty.OrderNumberProperty();
            prop1.Obj = orderObj;
            // The order number is required and editable on this form.
            prop1.Metadata.Required = true;
            prop1.Metadata.ReadOnly = false;
            prop1.Initialize();
            propList.Add(prop1);

            // The delivered-date property receives the time zone helper and the order's creation
            // time along with the order.
            var prop2 = new OrderProperty.DeliveredDateProperty(mFarmTimeZoneHelper, orderObj.CreatedTime);
            prop2.Obj = orderObj;
            prop2.Initialize();
            propList.Add(prop2);

            return propList;
        }
    }

    /// <summary>
    /// Only OrderObj is persisted; PropertyList is UI state derived from it.
    /// </summary>
    public class ConfirmDeliveryObjectData
    {
        [DataMember]
        public Order OrderObj { get; set; }
        [IgnoreDataMember]
        public List<IObjProperty> PropertyList { get; set; }

        public ConfirmDeliveryObjectData()
        {
            OrderObj = new Order();
            PropertyList = new List<IObjProperty>();
        }
    }
}
