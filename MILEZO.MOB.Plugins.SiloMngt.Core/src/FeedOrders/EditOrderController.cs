/*
 * Prepares the header properties for the order editing view and reacts to a feed supplier change
 * by clearing the order's items. GetOrderData either reloads the order through OrderApiManager.Get
 * or reuses the passed data. Both paths, and RestoreInstanceState, rebuild PropertyList from the
 * order object alone, so items and attachments are never turned into properties here. The supplier
 * is always read-only, and every property becomes read-only when the user lacks write permission.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Countries;
using MILEZO.MOB.Data.FeedOrders.Orders;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Masterdata.FeedSuppliers;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.SiloMngt.Core.Resources;
using MOB.Common;
using MOB.Common.TaskAction;
using OrderProperty = MILEZO.MOB.Data.FeedOrders.Orders.OrderProperty;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders
{
    /// <summary>
    /// Control inputs for SiloMngtView
    /// </summary>
    public class EditOrderController : CoreController
    {
        /// <summary>
        /// Data managers to read from cached
        /// </summary>
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;
        private readonly OrderApiManager mOrderApiManager;
        private readonly FeedSupplierManager mFeedSupplierManager;

        /// <summary>
        /// A title to display on a page title bar
        /// </summary>
        public string Title => SiloMngtStrings.FeedOrder_Title;

        /// <summary>
        /// Check if user has write permission
        /// </summary>
        public bool HasWritePermission => MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_SILO);

        /// <summary>
        /// Initialize controller
        /// </summary>
        /// <param name="schedulerProvider"></param>
        public EditOrderController(
            ITaskSchedulerProvider schedulerProvider,
            OrderApiManager orderApiManager,
            FeedSupplierManager feedSupplierManager,
            FarmTimeZoneHelper farmTimeZoneHelper,
            Data.Silos.SiloManager siloManager,
            Data.Settings.ApplicationSettings appSettings,
            Data.FeedOrders.Orders.OrderApiManager apiManager)
            : base(schedulerProvider.MediumPriorityScheduler)
        {
            mFarmTimeZoneHelper = farmTimeZoneHelper;
            mFeedSupplierManager = feedSupplierManager;
            mOrderApiManager = apiManager;
        }

        /// <summary>
        /// Get order data that is already placed or a new order
        /// </summary>
        /// <returns></returns>
        public Task<MilezoEventArgs<FeedOrderObjectData>> GetOrderData(string orderId, FeedOrderObjectData data, bool needReload)
        {
            return PerformTask("EditOrderController.GetOrderData", async (ct) =>
            {
                // Without a reload the passed data must already hold OrderObj. Only its
                // PropertyList is replaced.
                if (needReload)
                {
                    var result = await mOrderApiManager.Get(orderId, ct);
                    if (result.HasError)
                    {
                        // On error the caller's data is returned untouched inside nothing; only
                        // the error result is passed on.
                        return new MilezoEventArgs<FeedOrderObjectData>(result);
                    }

                    // A fresh object is filled from the response, so the caller's instance is not
                    // modified on reload.
                    data = new FeedOrderObjectData();
                    data.OrderObj = result.Data.OrderObj;
                    data.OrderItemObjs = result.Data.OrderItemList;
                    data.OrderAttachmentObjs = result.Data.OrderAttachmentList;
                }
                data.PropertyList = GetOrderPropertiesWithData(data.OrderObj);

                return new MilezoEventArgs<FeedOrderObjectData>() { Data = data };
            }, null, TaskCreationOptions.DenyChildAttach);
        }

        /// <summary>
        /// Save controller instance states to a json string
        /// </summary>
        /// <returns></returns>
        public string SaveInstanceState(FeedOrderObjectData data)
        {
            return data.Serialize();
        }

        /// <summary>
        /// Restore controller instance states from a json string
        /// </summary>
        /// <param name="value"></param>
        public FeedOrderObjectData RestoreInstanceState(string value)
        {
            FeedOrderObjectData data = value.Deserialize<FeedOrderObjectData>();
            // Properties are rebuilt so they reference the deserialized order and this
            // controller's managers.
            data.PropertyList = GetOrderPropertiesWithData(data.OrderObj);
            return data;
        }

        /// <summary>
        /// Always reports the changed property itself. A supplier change also empties OrderItemObjs
        /// in place, and the returned list still holds only the supplier id, so the caller gets no
        /// separate id for the items.
        /// </summary>
        public List<string> HandleOnPropertyChanged(string propertyMetaId, FeedOrderObjectData data)
        {
            List<string> changedPropertyIdList = new List<string>();

            changedPropertyIdList.Add(propertyMetaId);

            if (propertyMetaId == OrderProperty.FeedSupplierIdProperty.METADATA_ID)
            {
                data.OrderItemObjs.Clear();
            }

            return changedPropertyIdList;
        }

        #region Private methods

        /// <summary>
        /// Initialize properties for edit order
        /// </summary>
        private List<IObjProperty> GetOrderPropertiesWithData(Order obj)
        {
            // Typing the list as BaseObjProperty<Order> lets one loop set Obj and call Initialize
            // on both properties before they are cast to the interface on return.
            List<BaseObjProperty<Order>> propertyList = new List<BaseObjProperty<Order>>();

            OrderProperty.FeedSupplierIdProperty feedSupplierIdProperty = new OrderProperty.FeedSupplierIdProperty(mFeedSupplierManager);
            feedSupplierIdProperty.Metadata.ReadOnly = true;
            propertyList.Add(feedSupplierIdProperty);

            propertyList.Add(new OrderProperty.RequiredDeliveryFromProperty(mFarmTimeZoneHelper));

            foreach (BaseObjProperty<Order> property in propertyList)
            {
                property.Obj = obj;
                property.Initialize();
            }

            // ReadOnly is OR-ed with the missing permission. The supplier stays read-only either
            // way, while the delivery date becomes read-only only when HasWritePermission is
            // false.
            propertyList = propertyList.Select(p =>
            {
                p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasWritePermission;
                return p;
            }).ToList();

            return propertyList.Cast<IObjProperty>().ToList();
        }
        #endregion
    }
}
