/*
 * Builds the read-only property list that the order confirmation view displays from a
 * FeedOrderObjectData, sends edited orders to the backend, and switches which billing address is
 * visible. GetConfirmOrderData, UpdateOrder and RestoreInstanceState all finish by rebuilding
 * data.PropertyList through GetConfirmOrderPropertiesWithData, so the list is bound to the current
 * order, items and attachments. The layout depends on the order's feed supplier. A supplier with
 * no usable FMSupplierId gets an email field and delivery and billing addresses, while one with an
 * FMSupplierId gets attachments, delivery-to, farm, customer and cooperative numbers and bill-to.
 * HandleOnPropertyChanged edits the visibility of properties already in data.PropertyList, so that
 * list must be built first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Countries;
using MILEZO.MOB.Data.FeedOrders.Orders;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Masterdata.Components;
using MILEZO.MOB.Data.Masterdata.FeedSuppliers;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.OrganizationUsers;
using MILEZO.MOB.Data.Organizations;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Silos;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders.Property;
using MILEZO.MOB.Plugins.SiloMngt.Core.Resources;
using MOB.Common.TaskAction;
using OrderItemProperty = MILEZO.MOB.Data.FeedOrders.Orders.OrderItemProperty;
using OrderProperty = MILEZO.MOB.Data.FeedOrders.Orders.OrderProperty;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders
{
    /// <summary>
    /// Control inputs for EditConfirmOrderView
    /// </summary>
    public class EditConfirmOrderController : CoreController
    {
        /// <summary>
        /// Data managers to read from cached
        /// </summary>
        private readonly FeedSupplierManager mFeedSupplierManager;
        /// <summary>
        /// Apart from mOrderApiManager, which only UpdateOrder uses, these fields are read only to
        /// construct property objects or, for mFeedSupplierManager, to look up the order's
        /// supplier.
        /// </summary>
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;
        private readonly ApplicationSettings mAppSettings;
        private readonly FarmManager mFarmManager;
        private readonly OrganizationManager mOrganizationManager;
        private readonly OrganizationUserManager mOrganizationUserManager;
        private readonly CountryManager mCountryManager;
        private readonly SiloManager mSiloManager;
        private readonly ComponentManager mComponentManager;
        private readonly OrderApiManager mOrderApiManager;

        /// <summary>
        /// A title to display on a page title bar
        /// </summary>
        public string Title => SiloMngtStrings.FeedOrder_OrderConfirmation;
        /// <summary>
        /// Check if user has write permission
        /// </summary>
        public bool HasWritePermission => MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_SILO);

        /// <summary>
        /// Initialize controller
        /// </summary>
        /// <param name="schedulerProvider"></param>
        public EditConfirmOrderController(ITaskSchedulerProvider schedulerProvider,
            OrderApiManager orderApiManager,
            FeedSupplierManager feedSupplierManager,
            ComponentManager componentManager,
            FarmTimeZoneHelper farmTimeZoneHelper,
            SiloManager siloManager,
            ApplicationSettings appSettings,
            FarmManager farmManager,
            OrganizationManager organizationManager,
            OrganizationUserManager organizationUserManager,
            CountryManager countryManager)
            : base(schedulerProvider.MediumPriorityScheduler)
        {
            mOrderApiManager = orderApiManager;
            mFeedSupplierManager = feedSupplierManager;
            mComponentManager = componentManager;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
            mSiloManager = siloManager;
            mAppSettings = appSettings;
            mFarmManager = farmManager;
            mOrganizationManager = organizationManager;
            mOrganizationUserManager = organizationUserManager;
            mCountryManager = countryManager;
        }

        /// <summary>
        /// Get order confirmation data
        /// </summary>
        /// <returns></returns>
        public Task<MilezoEventArgs<FeedOrderObjectData>> GetConfirmOrderData(FeedOrderObjectData data)
        {
            // No backend call happens here: the passed object is mutated in place, its
            // PropertyList is replaced, and the same instance is returned wrapped as the task
            // result.
            return PerformTask("EditConfirmOrderController.GetConfirmOrderData", (ct) =>
            {
                data.PropertyList = GetConfirmOrderPropertiesWithData(data);
                return PackageTaskResult(data);
            }, null, TaskCreationOptions.DenyChildAttach);
        }

        /// <summary>
        /// Update order to backend
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public Task<MilezoEventArgs<FeedOrderObjectData>> UpdateOrder(FeedOrderObjectData data)
        {
            return PerformTask("EditConfirmOrderController.PlaceOrder", async (ct) =>
            {
                // Only the order and its items are packed for the PUT; attachments are not sent
                // but are taken from the response below.
                OrderData orderData = new OrderData();
                orderData.OrderObj = data.OrderObj;
                orderData.OrderItemList = data.OrderItemObjs;
                MilezoEventArgs<OrderData> result = await mOrderApiManager.Put(orderData, ct);
                // On failure the error result is rewrapped for the caller's type and data is left
                // exactly as it was passed in.
                if (result.HasError)
                {
                    return new MilezoEventArgs<FeedOrderObjectData>(result);
                }
                else
                {
                    // The server's copies replace the local ones before the properties are
                    // rebuilt, so each property's Obj points at the returned objects, not the
                    // stale ones.
                    data.OrderObj = result.Data.OrderObj;
                    data.OrderItemObjs = result.Data.OrderItemList;
                    data.OrderAttachmentObjs = result.Data.OrderAttachmentList;
                    data.PropertyList = GetConfirmOrderPropertiesWithData(data);
                    return new MilezoEventArgs<FeedOrderObjectData>() { Data = data };
                }
            }, null, TaskCreationOptions.DenyChildAttach);
        }

        /// <summary>
        /// Save controller instance states to a json string
        /// </summary>
        /// <returns></returns>
        public string SaveInstanceState(FeedOrderObjectData data)
        {
            // The controller keeps no per-page state of its own, so the data object is all that
            // needs saving.
            return data.Serialize();
        }

        /// <summary>
        /// Restore controller instance states from a json string
        /// </summary>
        /// <param name="value"></param>
        public FeedOrderObjectData RestoreInstanceState(string value)
        {
            FeedOrderObjectData data = value.Deserialize<FeedOrderObjectData>();
            // The property list is rebuilt rather than trusted from the JSON, so the properties
            // hold this controller's managers and point at the deserialized objects.
            data.PropertyList = GetConfirmOrderPropertiesWithData(data);
            return data;
        }

        /// <summary>
        /// Handle on property changed events
        /// </summary>
        /// <param name="propertyMetaId"></param>
        /// <param name="data"></param>
        public List<string> HandleOnPropertyChanged(string propertyMetaId, FeedOrderObjectData data)
        {
            // Returns the metadata ids whose visibility changed so the view can redraw just those
            // rows. The list is empty for any other property or when the checks below fail.
            List<string> changedPropertyIdList = new List<string>();

            if (propertyMetaId == OrderProperty.SameAsDeliveryAddressProperty.METADATA_ID)
            {
                // Both billing properties exist only when the supplier has no FMSupplierId;
                // otherwise Find returns null and nothing is toggled.
                IObjProperty billingAddressForPurchaserProperty = data.PropertyList.Find(p =>
                                        p.Metadata.Id == BillingAddressProperty.METADATA_ID);
                IObjProperty billingAddressForFarmProperty = data.PropertyList.Find(p =>
                                        p.Metadata.Id == BillingAddressForFarmProperty.METADATA_ID);
                // A null SameAsDeliveryAddress leaves both rows as they are here, although the
                // initial build treats null like false.
                if (data.OrderObj.SameAsDeliveryAddress.HasValue && billingAddressForPurchaserProperty != null && billingAddressForFarmProperty != null)
                {
                    // Exactly one billing row is shown: true shows the farm billing address and
                    // hides the purchaser's, false does the reverse.
                    billingAddressForPurchaserProperty.Metadata.Visible = !data.OrderObj.SameAsDeliveryAddress.Value;
                    billingAddressForFarmProperty.Metadata.Visible = data.OrderObj.SameAsDeliveryAddress.Value;

                    changedPropertyIdList.Add(BillingAddressProperty.METADATA_ID);
                    changedPropertyIdList.Add(BillingAddressForFarmProperty.METADATA_ID);
                }
            }

            return changedPropertyIdList;
        }

        /// <summary>
        /// Initialize properties for confirm order
        /// </summary>
        /// <param name="data"></param>
        private List<IObjProperty> GetConfirmOrderPropertiesWithData(FeedOrderObjectData data)
        {
            // Insertion order is display order: supplier, delivery date, email or attachments,
            // divider, one row per item, divider, then the address block.
            List<IObjProperty> propertyList = new List<IObjProperty>();

            OrderProperty.FeedSupplierIdProperty feedSupplierIdProperty = new OrderProperty.FeedSupplierIdProperty(mFeedSupplierManager);
            feedSupplierIdProperty.Obj = data.OrderObj;
            // Supplier and delivery date are shown for confirmation only, so they are neither
            // required nor editable.
            feedSupplierIdProperty.Metadata.Required = false;
            feedSupplierIdProperty.Metadata.ReadOnly = true;
            feedSupplierIdProperty.Initialize();
            propertyList.Add(feedSupplierIdProperty);

            OrderProperty.RequiredDeliveryFromProperty requiredDeliveryFromProperty = new OrderProperty.RequiredDeliveryFromProperty(mFarmTimeZoneHelper);
            requiredDeliveryFromProperty.Obj = data.OrderObj;
            requiredDeliveryFromProperty.Metadata.Required = false;
            requiredDeliveryFromProperty.Metadata.ReadOnly = true;
            requiredDeliveryFromProperty.Initialize();
            propertyList.Add(requiredDeliveryFromProperty);

            // A supplier that is not found gives null, and the null-conditional checks then treat
            // it like a supplier without an FMSupplierId.
            FeedSupplier feedSupplier = mFeedSupplierManager.GetData(data.OrderObj.FeedSupplierId);
            // FMSupplierId counts as missing when null, empty or equal to the all-zero Guid
            // string. This test is the exact complement of the one below, so at most one of email
            // or attachments is added.
            if (string.IsNullOrEmpty(feedSupplier?.FMSupplierId) || feedSupplier?.FMSupplierId == Guid.Empty.ToString())
            {
                EmailProperty emailProperty = new EmailProperty();
                emailProperty.Obj = data.OrderObj;
                emailProperty.Metadata.ReadOnly = true;
                emailProperty.Initialize();
                propertyList.Add(emailProperty);
            }

            if (!string.IsNullOrEmpty(feedSupplier?.FMSupplierId) && feedSupplier?.FMSupplierId != Guid.Empty.ToString())
            {
                // Count is read directly, so OrderAttachmentObjs must be non-null whenever the
                // supplier has an FMSupplierId. With zero attachments no attachment row is added.
                if (data.OrderAttachmentObjs.Count > 0)
                {
                    AttachmentProperty attachmentProperty = new AttachmentProperty();
                    attachmentProperty.Obj = data.OrderAttachmentObjs;
                    attachmentProperty.Initialize();
                    propertyList.Add(attachmentProperty);
                }
            }

            propertyList.Add(new DividerProperty());

            // i gives each item row an id from its position: the first item gets "0", the second
            // "1", and so on.
            int i = 0;
            foreach (OrderItem orderItemObj in data.OrderItemObjs)
            {
                // The component property also receives the order itself, not just the item.
                OrderItemProperty.ComponentIdProperty componentIdProperty = new OrderItemProperty.ComponentIdProperty(mComponentManager, data.OrderObj);
                componentIdProperty.Obj = orderItemObj;
                componentIdProperty.Initialize();

                OrderItemProperty.SiloIdProperty siloIdProperty = new OrderItemProperty.SiloIdProperty(mSiloManager);
                siloIdProperty.Obj = orderItemObj;
                siloIdProperty.Initialize();

                OrderItemProperty.AmountProperty amountProperty = new OrderItemProperty.AmountProperty(mAppSettings);
                amountProperty.Obj = orderItemObj;
                amountProperty.Initialize();

                // The three item properties are initialized individually and then combined into
                // one row object bound to the same item.
                ComponentInfoProperty property = new ComponentInfoProperty(i.ToString(), componentIdProperty, siloIdProperty, amountProperty);
                property.Obj = orderItemObj;
                property.Initialize();
                // The edit list (PropertyListEditAdapter) shows its custom item row only for Custom2.
                property.Metadata.ValueType = DataType.Custom2;

                propertyList.Add(property);
                i++;
            }

            propertyList.Add(new DividerProperty());

            // Same supplier test as for the email field, choosing between the editable-address
            // block and the supplier-number block.
            if (string.IsNullOrEmpty(feedSupplier?.FMSupplierId) || feedSupplier?.FMSupplierId == Guid.Empty.ToString())
            {
                Property.DeliveryAddressProperty deliveryAddressProperty = new Property.DeliveryAddressProperty(mFarmManager, mOrganizationUserManager, mAppSettings, mCountryManager);
                deliveryAddressProperty.Obj = data.OrderObj;
                deliveryAddressProperty.Initialize();
                propertyList.Add(deliveryAddressProperty);

                propertyList.Add(new DividerProperty());

                OrderProperty.SameAsDeliveryAddressProperty sameAsDeliveryAddressProperty = new OrderProperty.SameAsDeliveryAddressProperty();
                sameAsDeliveryAddressProperty.Obj = data.OrderObj;
                sameAsDeliveryAddressProperty.Initialize();
                propertyList.Add(sameAsDeliveryAddressProperty);

                BillingAddressProperty billingAddressForPurchaserProperty = new BillingAddressProperty(mOrganizationManager, mAppSettings, mCountryManager);
                billingAddressForPurchaserProperty.Obj = data.OrderObj;
                // Null counts as "not same as delivery", so a new order shows the purchaser
                // billing address. For example, null or false makes it visible, and true hides it.
                billingAddressForPurchaserProperty.Metadata.Visible = data.OrderObj.SameAsDeliveryAddress == null || !data.OrderObj.SameAsDeliveryAddress.Value;
                billingAddressForPurchaserProperty.Initialize();
                propertyList.Add(billingAddressForPurchaserProperty);

                BillingAddressForFarmProperty billingAddressForFarmProperty = new BillingAddressForFarmProperty(mFarmManager, mOrganizationUserManager, mAppSettings, mCountryManager);
                billingAddressForFarmProperty.Obj = data.OrderObj;
                // Exact complement of the purchaser row's visibility, so exactly one billing row
                // starts visible.
                billingAddressForFarmProperty.Metadata.Visible = data.OrderObj.SameAsDeliveryAddress != null && data.OrderObj.SameAsDeliveryAddress.Value;
                billingAddressForFarmProperty.Initialize();
                propertyList.Add(billingAddressForFarmProperty);
            }
            else
            {
                // This branch adds no same-as-delivery toggle or billing address properties, so
                // HandleOnPropertyChanged finds nothing to change for these orders.
                Property.DeliveryToProperty deliveryToProperty = new Property.DeliveryToProperty(mFarmManager, mAppSettings);
                deliveryToProperty.Obj = data.OrderObj;
                deliveryToProperty.Initialize();
                propertyList.Add(deliveryToProperty);

                FarmNoProperty farmNoProperty = new FarmNoProperty(mFeedSupplierManager);
                farmNoProperty.Obj = data.OrderObj;
                farmNoProperty.Initialize();
                propertyList.Add(farmNoProperty);

                CustomerNoProperty customerNoProperty = new CustomerNoProperty(mFeedSupplierManager);
                customerNoProperty.Obj = data.OrderObj;
                customerNoProperty.Initialize();
                propertyList.Add(customerNoProperty);

                propertyList.Add(new DividerProperty());

                BillToProperty billToProperty = new BillToProperty(mOrganizationManager, mAppSettings);
                billToProperty.Obj = data.OrderObj;
                billToProperty.Initialize();
                propertyList.Add(billToProperty);

                CooperativeNoProperty cooperativeNoProperty = new CooperativeNoProperty(mFeedSupplierManager);
                cooperativeNoProperty.Obj = data.OrderObj;
                cooperativeNoProperty.Initialize();
                propertyList.Add(cooperativeNoProperty);
            }

            return propertyList;
        }
    }
}
