/*
 * Builds the read-only confirmation screen for a feed order and sends the order.
 * GetConfirmOrderData, PlaceOrder and RestoreInstanceState each fill
 * FeedOrderObjectData.PropertyList through GetConfirmOrderPropertiesWithData. That method lays out
 * the supplier, the delivery date, one row per order item and then one of two address blocks,
 * chosen by the supplier's FMSupplierId. PlaceOrder posts the order through OrderApiManager and,
 * on success, swaps in the returned order and items before it rebuilds the list.
 * HandleOnPropertyChanged switches visibility between the two billing-address properties, so it
 * relies on a list this controller built earlier.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Countries;
using MILEZO.MOB.Data.FeedOrders.Orders;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Masterdata.Components;
using MILEZO.MOB.Data.Masterdata.FeedSuppliers;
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
    public class ConfirmOrderController : CoreController
    {
        /// <summary>
        /// Most managers are only handed to the property objects created below.
        /// mFeedSupplierManager is also used here to look up the order's supplier, and
        /// mOrderApiManager is used to post the order.
        /// </summary>
        private readonly FeedSupplierManager mFeedSupplierManager;

        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        private readonly ApplicationSettings mAppSettings;

        private readonly FarmManager mFarmManager;

        private readonly OrganizationManager mOrganizationManager;

        private readonly OrganizationUserManager mOrganizationUserManager;

        private readonly CountryManager mCountryManager;

        private readonly SiloManager mSiloManager;

        private readonly ComponentManager mComponentManager;

        private readonly OrderApiManager mOrderApiManager;

        public string Title => SiloMngtStrings.FeedOrder_OrderConfirmation;

        /// <summary>
        /// Evaluated against the WRITE_SILO permission on each read rather than cached.
        /// </summary>
        public bool HasWritePermission => MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_SILO);

        public ConfirmOrderController(ITaskSchedulerProvider schedulerProvider, OrderApiManager orderApiManager, FeedSupplierManager feedSupplierManager, ComponentManager componentManager, FarmTimeZoneHelper farmTimeZoneHelper, SiloManager siloManager, ApplicationSettings appSettings, FarmManager farmManager, OrganizationManager organizationManager, OrganizationUserManager organizationUserManager, CountryManager countryManager) : base(schedulerProvider.MediumPriorityScheduler)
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

        public Task<MilezoEventArgs<FeedOrderObjectData>> GetConfirmOrderData(FeedOrderObjectData data)
        {
            // Builds the property list for order data already in hand inside PerformTask, under
            // the given task name, and returns the same data object with the list attached.
            return PerformTask("ConfirmOrderController.GetConfirmOrderData", delegate
            {
                data.PropertyList = GetConfirmOrderPropertiesWithData(data.OrderObj, data.OrderItemObjs);
                return PackageTaskResult(data);
            });
        }

        public Task<MilezoEventArgs<FeedOrderObjectData>> PlaceOrder(FeedOrderObjectData data)
        {
            // On success, data comes back holding the returned order, the returned items and a
            // freshly built property list. On failure, data is left as it was.
            return PerformTask("ConfirmOrderController.PlaceOrder", async delegate (CancellationToken ct)
            {
                // Only the order and its items go into the request; OrderAttachmentObjs and
                // NewOrderItemObj are not sent.
                OrderData d = new OrderData
                {
                    OrderObj = data.OrderObj,
                    OrderItemList = data.OrderItemObjs
                };
                MilezoEventArgs<OrderData> result = await mOrderApiManager.Post(d, ct);
                // A failed post is turned into error args built from the failed result, and data
                // keeps the unsent order.
                if (result.HasError)
                {
                    return new MilezoEventArgs<FeedOrderObjectData>(result);
                }
                // Replaces the local order and items with those returned by the post so the
                // rebuilt properties display the returned values.
                data.OrderObj = result.Data.OrderObj;
                data.OrderItemObjs = result.Data.OrderItemList;
                data.PropertyList = GetConfirmOrderPropertiesWithData(data.OrderObj, data.OrderItemObjs);
                return new MilezoEventArgs<FeedOrderObjectData>
                {
                    Data = data
                };
            });
        }

        public bool IsOrderViaEmail(FeedOrderObjectData data)
        {
            // True only when the order's FMSupplierId equals the empty-GUID string. Null data, a
            // null order, or a null or empty FMSupplierId all give false, while the property
            // builder below also sends null or empty into the email branch.
            if (data?.OrderObj?.FMSupplierId == Guid.Empty.ToString())
            {
                return true;
            }
            return false;
        }

        public string SaveInstanceState(FeedOrderObjectData data)
        {
            // Only the DataMember parts are meant to persist; PropertyList is marked
            // IgnoreDataMember, and RestoreInstanceState rebuilds it.
            return ObjectToJsonExtensions.Serialize(data);
        }

        public FeedOrderObjectData RestoreInstanceState(string value)
        {
            FeedOrderObjectData instanceStateObj = ObjectToJsonExtensions.Deserialize<FeedOrderObjectData>(value);
            instanceStateObj.PropertyList = GetConfirmOrderPropertiesWithData(instanceStateObj.OrderObj, instanceStateObj.OrderItemObjs);
            return instanceStateObj;
        }

        /// <summary>
        /// Returns the ids whose visibility changed so the caller can refresh them; the incoming id
        /// itself is not added. Any propertyMetaId other than SameAsDeliveryAddress returns an
        /// empty list.
        /// </summary>
        public List<string> HandleOnPropertyChanged(string propertyMetaId, FeedOrderObjectData data)
        {
            List<string> propertyIdsChanged = new List<string>();
            if (propertyMetaId == OrderProperty.SameAsDeliveryAddressProperty.METADATA_ID)
            {
                IObjProperty billingAddressProperty = data.PropertyList.Find((IObjProperty p) => p.Metadata.Id == BillingAddressProperty.METADATA_ID);
                IObjProperty billingAddressForFarmProperty = data.PropertyList.Find((IObjProperty p) => p.Metadata.Id == BillingAddressForFarmProperty.METADATA_ID);
                // Nothing changes when SameAsDeliveryAddress is null or when either billing
                // property is missing, and the builder adds both only in the email branch.
                // Example: true hides the general billing address and shows the farm one; false
                // does the reverse.
                if (data.OrderObj.SameAsDeliveryAddress.HasValue && billingAddressProperty != null && billingAddressForFarmProperty != null)
                {
                    billingAddressProperty.Metadata.Visible = !data.OrderObj.SameAsDeliveryAddress.Value;
                    billingAddressForFarmProperty.Metadata.Visible = data.OrderObj.SameAsDeliveryAddress.Value;
                    propertyIdsChanged.Add(BillingAddressProperty.METADATA_ID);
                    propertyIdsChanged.Add(BillingAddressForFarmProperty.METADATA_ID);
                }
            }
            return propertyIdsChanged;
        }

        /// <summary>
        /// Properties are added in display order: supplier, delivery-from, optional email, divider,
        /// item rows, divider, then an address block. The supplier is looked up by
        /// orderObj.FeedSupplierId; a missing supplier or a null, empty or empty-GUID FMSupplierId
        /// selects the email branch. orderItemObjList must not be null, since the foreach walks it
        /// directly.
        /// </summary>
        private List<IObjProperty> GetConfirmOrderPropertiesWithData(Order orderObj, List<OrderItem> orderItemObjList)
        {
            List<IObjProperty> propertyList = new List<IObjProperty>();
            // The supplier and delivery-from properties are set optional and read-only on this
            // screen.
            OrderProperty.FeedSupplierIdProperty feedSupplierIdProperty = new OrderProperty.FeedSupplierIdProperty(mFeedSupplierManager)
            {
                Obj = orderObj,
                Metadata = 
                {
                    Required = false,
                    ReadOnly = true
                }
            };
            feedSupplierIdProperty.Initialize();
            propertyList.Add(feedSupplierIdProperty);
            OrderProperty.RequiredDeliveryFromProperty requiredDeliveryFromProperty = new OrderProperty.RequiredDeliveryFromProperty(mFarmTimeZoneHelper)
            {
                Obj = orderObj,
                Metadata = 
                {
                    Required = false,
                    ReadOnly = true
                }
            };
            requiredDeliveryFromProperty.Initialize();
            propertyList.Add(requiredDeliveryFromProperty);
            FeedSupplier fs = mFeedSupplierManager.GetData(orderObj.FeedSupplierId);
            if (string.IsNullOrEmpty(fs?.FMSupplierId) || fs?.FMSupplierId == Guid.Empty.ToString())
            {
                EmailProperty emailProperty = new EmailProperty
                {
                    Obj = orderObj,
                    Metadata = 
                    {
                        ReadOnly = true
                    }
                };
                emailProperty.Initialize();
                propertyList.Add(emailProperty);
            }
            propertyList.Add(new DividerProperty());
            // Gives each item row a key from its position: with two items the rows get "0" and
            // "1".
            int index = 0;
            foreach (OrderItem rowData in orderItemObjList)
            {
                // The component, silo and amount properties of each row are initialized first and
                // then passed into one ComponentInfoProperty. Only that combined property enters
                // the list.
                OrderItemProperty.ComponentIdProperty componentIdProperty = new OrderItemProperty.ComponentIdProperty(mComponentManager, orderObj)
                {
                    Obj = rowData
                };
                componentIdProperty.Initialize();
                OrderItemProperty.SiloIdProperty siloIdProperty = new OrderItemProperty.SiloIdProperty(mSiloManager)
                {
                    Obj = rowData
                };
                siloIdProperty.Initialize();
                OrderItemProperty.AmountProperty amountProperty = new OrderItemProperty.AmountProperty(mAppSettings)
                {
                    Obj = rowData
                };
                amountProperty.Initialize();
                ComponentInfoProperty order = new ComponentInfoProperty(index.ToString(), componentIdProperty, siloIdProperty, amountProperty)
                {
                    Obj = rowData
                };
                order.Initialize();
                propertyList.Add(order);
                index++;
            }
            propertyList.Add(new DividerProperty());
            // Same test as above on the same supplier, so the email row and the editable address
            // block always appear together.
            if (string.IsNullOrEmpty(fs?.FMSupplierId) || fs?.FMSupplierId == Guid.Empty.ToString())
            {
                DeliveryAddressProperty deliveryAddressProperty = new DeliveryAddressProperty(mFarmManager, mOrganizationUserManager, mAppSettings, mCountryManager)
                {
                    Obj = orderObj
                };
                deliveryAddressProperty.Initialize();
                propertyList.Add(deliveryAddressProperty);
                propertyList.Add(new DividerProperty());
                OrderProperty.SameAsDeliveryAddressProperty sameAsDeliveryAddressProperty = new OrderProperty.SameAsDeliveryAddressProperty
                {
                    Obj = orderObj
                };
                sameAsDeliveryAddressProperty.Initialize();
                propertyList.Add(sameAsDeliveryAddressProperty);
                // Initial visibility matches HandleOnPropertyChanged: null or false shows the
                // general billing address, and only true shows the farm billing address. Example:
                // a new order from NewOrderController starts with false, so BillingAddressProperty
                // is visible.
                BillingAddressProperty billingAddressProperty = new BillingAddressProperty(mOrganizationManager, mAppSettings, mCountryManager)
                {
                    Obj = orderObj,
                    Metadata = 
                    {
                        Visible = (!orderObj.SameAsDeliveryAddress.HasValue || !orderObj.SameAsDeliveryAddress.Value)
                    }
                };
                billingAddressProperty.Initialize();
                propertyList.Add(billingAddressProperty);
                BillingAddressForFarmProperty billingAddressForFarmProperty = new BillingAddressForFarmProperty(mFarmManager, mOrganizationUserManager, mAppSettings, mCountryManager)
                {
                    Obj = orderObj,
                    Metadata = 
                    {
                        Visible = (orderObj.SameAsDeliveryAddress.HasValue && orderObj.SameAsDeliveryAddress.Value)
                    }
                };
                billingAddressForFarmProperty.Initialize();
                propertyList.Add(billingAddressForFarmProperty);
            }
            else
            {
                // Branch for suppliers with a usable FMSupplierId: delivery target, farm number
                // and customer number, then a divider, bill-to and cooperative number.
                DeliveryToProperty deliveryToProperty = new DeliveryToProperty(mFarmManager, mAppSettings)
                {
                    Obj = orderObj
                };
                deliveryToProperty.Initialize();
                propertyList.Add(deliveryToProperty);
                FarmNoProperty farmNoProperty = new FarmNoProperty(mFeedSupplierManager)
                {
                    Obj = orderObj
                };
                farmNoProperty.Initialize();
                propertyList.Add(farmNoProperty);
                CustomerNoProperty customerNoProperty = new CustomerNoProperty(mFeedSupplierManager)
                {
                    Obj = orderObj
                };
                customerNoProperty.Initialize();
                propertyList.Add(customerNoProperty);
                propertyList.Add(new DividerProperty());
                BillToProperty billToProperty = new BillToProperty(mOrganizationManager, mAppSettings)
                {
                    Obj = orderObj
                };
                billToProperty.Initialize();
                propertyList.Add(billToProperty);
                CooperativeNoProperty cooperativeNoProperty = new CooperativeNoProperty(mFeedSupplierManager)
                {
                    Obj = orderObj
                };
                cooperativeNoProperty.Initialize();
                propertyList.Add(cooperativeNoProperty);
            }
            return propertyList;
        }
    }
}
