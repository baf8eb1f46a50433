/*
 * Builds the read-only order summary for one feed order and runs the confirm and cancel actions on
 * it. GetOrderSummary, ConfirmOrder and CancelOrder each run inside PerformTask and call
 * OrderApiManager. On an API error they return that result wrapped in new event args; otherwise
 * they copy the order, items and attachments into a FeedOrderObjectData and fill its PropertyList
 * from GetOrderSummaryPropertiesWithData. The IsAllow checks choose the available actions from the
 * supplier id and the order status. RestoreInstanceState runs the same builder again, so a
 * restored object gets a freshly built PropertyList.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MILEZO.MOB.Core;
using MOB.Common.TaskAction;
using MILEZO.MOB.Data.FeedOrders.Orders;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Masterdata.FeedSuppliers;
using MILEZO.MOB.Data.Masterdata.Components;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders.Property;
using MILEZO.MOB.Plugins.SiloMngt.Core.Resources;
using MILEZO.MOB.Common;
using MILEZO.MOB.Data.Silos;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.OrganizationUsers;
using MILEZO.MOB.Data.Organizations;
using MILEZO.MOB.Data.Countries;
using OrderItemProperty = MILEZO.MOB.Data.FeedOrders.Orders.OrderItemProperty;
using OrderProperty = MILEZO.MOB.Data.FeedOrders.Orders.OrderProperty;
using MILEZO.Shared.Plugins.FeedMgmt.Web.V1;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders
{
	public class OrderSummaryController : CoreController 
	{
		/// <summary>
		/// Apart from mOrderApiManager, which makes the order API calls, these managers and helpers
		/// are only handed to the property objects built in GetOrderSummaryPropertiesWithData.
		/// </summary>
		readonly FeedSupplierManager mFeedSupplierManager;
		readonly FarmTimeZoneHelper mFarmTimeZoneHelper;
		readonly ApplicationSettings mAppSettings;
		readonly FarmManager mFarmManager;
		readonly OrganizationManager mOrganizationManager;
		readonly OrganizationUserManager mOrganizationUserManager;
		readonly CountryManager mCountryManager;
		readonly SiloManager mSiloManager;
		readonly ComponentManager mComponentManager;
		readonly OrderApiManager mOrderApiManager;

		public string Title
		{
			get
			{
				return SiloMngtStrings.FeedOrder_OrderSummary;
			}
		}

		/// <summary>
		/// Write access is tied to the silo write permission, not to a permission specific to
		/// orders.
		/// </summary>
		public bool HasWritePermission
		{
			get
			{
				return MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_SILO);
			}
		}
			
		/// <summary>
		/// The provider's medium-priority scheduler goes to the base controller; the other
		/// dependencies are only stored.
		/// </summary>
		public OrderSummaryController(
			ITaskSchedulerProvider schedulerProvider,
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
			:base(schedulerProvider.MediumPriorityScheduler)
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
		/// Loads one order by id. The null-conditional reads mean a successful response with null
		/// Data still produces an object with null parts, and the property builder handles a null
		/// order.
		/// </summary>
		public Task<MilezoEventArgs<FeedOrderObjectData>> GetOrderSummary(String orderId)
		{
			return PerformTask(
				"OrderSummaryController.GetOrderSummary",
				async (cancellationToken) => {

					var orderData = await mOrderApiManager.Get(orderId, cancellationToken);
					// Nothing is built on error; the caller gets the failed result as it came
					// back.
					if(orderData.HasError) return new MilezoEventArgs<FeedOrderObjectData>(orderData);

					FeedOrderObjectData data = new FeedOrderObjectData();
					data.OrderObj = orderData.Data?.OrderObj;
					data.OrderItemObjs = orderData.Data?.OrderItemList;
					data.OrderAttachmentObjs = orderData.Data?.OrderAttachmentList;
					data.PropertyList = GetOrderSummaryPropertiesWithData(data);

					return new MilezoEventArgs<FeedOrderObjectData>()
					{
						Data = data,
					};
				}
			);
		}

		/// <summary>
		/// An order whose FMSupplierId is the empty-Guid string never passes this check. A null
		/// data or order gives false because its null status never equals Ordered.
		/// </summary>
		public bool IsAllowConfirmOrder(FeedOrderObjectData data)
		{
			if(data?.OrderObj?.FMSupplierId != Guid.Empty.ToString() && data?.OrderObj?.Status == (int)OrderStatus.Ordered)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// This is the only check that requires the empty-Guid supplier id, so those orders can
		/// have delivery confirmed but cannot be confirmed, cancelled or edited here. Status must
		/// be Confirmed or Loaded; a null order gives false.
		/// </summary>
		public bool IsAllowConfirmDelivery(FeedOrderObjectData data)
		{
			if(data?.OrderObj?.FMSupplierId == Guid.Empty.ToString() && (data?.OrderObj?.Status == (int)OrderStatus.Confirmed || data?.OrderObj?.Status == (int)OrderStatus.Loaded))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Cancel is offered in two states, Ordered and Confirmed, and only when the supplier id is
		/// not the empty-Guid string.
		/// </summary>
		public bool IsAllowCancelOrder(FeedOrderObjectData data)
		{
			if(data?.OrderObj?.FMSupplierId != Guid.Empty.ToString() && (data?.OrderObj?.Status == (int)OrderStatus.Ordered || data?.OrderObj?.Status == (int)OrderStatus.Confirmed))
			{
				return true;
			}

			return false;
		}

        /// <summary>
        /// Edit is offered only for Confirmed orders that have a supplier id other than the
        /// empty-Guid string.
        /// </summary>
        public bool IsAllowEditOrder(FeedOrderObjectData data)
        {
            if (data?.OrderObj?.FMSupplierId != Guid.Empty.ToString() && data?.OrderObj?.Status == (int)OrderStatus.Confirmed)
            {
                return true;
            }

            return false;
        }

		/// <summary>
		/// Rebuilds the summary from the order the confirm call returns, so the caller sees the
		/// state after confirmation without a separate Get.
		/// </summary>
		public Task<MilezoEventArgs<FeedOrderObjectData>> ConfirmOrder(String orderId)
		{
			return PerformTask(
				"OrderSummaryController.ConfirmOrder",
				async (cancellationToken) => {

					var orderData = await mOrderApiManager.ConfirmOrder(orderId, cancellationToken);
					if(orderData.HasError) return new MilezoEventArgs<FeedOrderObjectData>(orderData);

					FeedOrderObjectData data = new FeedOrderObjectData();
					data.OrderObj = orderData.Data.OrderObj;
					data.OrderItemObjs = orderData.Data.OrderItemList;
					data.OrderAttachmentObjs = orderData.Data.OrderAttachmentList;
					data.PropertyList = GetOrderSummaryPropertiesWithData(data);

					return new MilezoEventArgs<FeedOrderObjectData>()
					{
						Data = data,
					};
				}
			);
		}
		public Task<MilezoEventArgs<FeedOrderObjectData>> CancelOrder(String orderId)
		{
			return PerformTask(
				"OrderSummaryController.CancelOrder",
				async (cancellationToken) => {

					// The cancel reason is always CustomerCancel; the user is never asked for a
					// reason.
					var orderData = await mOrderApiManager.CancelOrder(orderId, MILEZO.Shared.Plugins.FeedMgmt.Web.V1.RejectReason.CustomerCancel, cancellationToken);
					if(orderData.HasError) return new MilezoEventArgs<FeedOrderObjectData>(orderData);

					FeedOrderObjectData data = new FeedOrderObjectData();
					data.OrderObj = orderData.Data.OrderObj;
					data.OrderItemObjs = orderData.Data.OrderItemList;
					data.OrderAttachmentObjs = orderData.Data.OrderAttachmentList;
					data.PropertyList = GetOrderSummaryPropertiesWithData(data);

					return new MilezoEventArgs<FeedOrderObjectData>()
					{
						Data = data,
					};
				}
			);
		}

		/// <summary>
		/// Stores the data as a string through the Serialize extension; RestoreInstanceState is its
		/// counterpart.
		/// </summary>
		public string SaveInstanceState(FeedOrderObjectData data)
		{
			return data.Serialize();
		}

		public FeedOrderObjectData RestoreInstanceState(string value)
		{
			var ret = value.Deserialize<FeedOrderObjectData>();
			// The property list is rebuilt from the restored order, items and attachments, so it
			// is built by the same code that builds it for a fresh load.
			ret.PropertyList = GetOrderSummaryPropertiesWithData(ret);
			return ret;
		}

		/// <summary>
		/// Layout: a divider and the header fields, then the optional delivered date, email,
		/// attachments and reject reason. After another divider come one row per order item and a
		/// divider. The list ends with either the supplier section or the delivery and billing
		/// address section. The header properties are set to read-only here, and each one is
		/// initialized only after its Obj is set.
		/// </summary>
		List<IObjProperty> GetOrderSummaryPropertiesWithData(FeedOrderObjectData data)
		{
			List<IObjProperty> ret = new List<IObjProperty>();

			ret.Add(new DividerProperty());

			var orderReferenceProperty = new OrderProperty.OrderReferenceProperty();
			orderReferenceProperty.Obj = data.OrderObj;
			orderReferenceProperty.Metadata.ReadOnly = true;
			orderReferenceProperty.Initialize();
			ret.Add(orderReferenceProperty);

			var orderNumberProperty = new OrderProperty.OrderNumberProperty();
			orderNumberProperty.Obj = data.OrderObj;
			orderNumberProperty.Metadata.Required = false;
			orderNumberProperty.Metadata.ReadOnly = true;
			orderNumberProperty.Initialize();
			ret.Add(orderNumberProperty);

			var feedSupplierIdProperty = new OrderProperty.FeedSupplierIdProperty(mFeedSupplierManager);
			feedSupplierIdProperty.Obj = data.OrderObj;
			feedSupplierIdProperty.Metadata.Required = false;
			feedSupplierIdProperty.Metadata.ReadOnly = true;
			feedSupplierIdProperty.Initialize();
			ret.Add(feedSupplierIdProperty);

			var requiredDeliveryFromProperty = new OrderProperty.RequiredDeliveryFromProperty(mFarmTimeZoneHelper);
			requiredDeliveryFromProperty.Obj = data.OrderObj;
			requiredDeliveryFromProperty.Metadata.Required = false;
			requiredDeliveryFromProperty.Metadata.ReadOnly = true;
			requiredDeliveryFromProperty.Initialize();
			ret.Add(requiredDeliveryFromProperty);

			// The delivered date is shown only for Delivered orders, and the property also
			// receives the order's CreatedTime.
			if(data.OrderObj != null && data.OrderObj.Status == (int)OrderStatus.Delivered)
			{
				var deliveredDateProperty = new OrderProperty.DeliveredDateProperty(mFarmTimeZoneHelper, data.OrderObj.CreatedTime);
				deliveredDateProperty.Obj = data.OrderObj;
				deliveredDateProperty.Metadata.Required = false;
				deliveredDateProperty.Metadata.ReadOnly = true;
				deliveredDateProperty.Initialize();
				ret.Add(deliveredDateProperty);
			}

			// The email row appears only for orders whose supplier id is the empty-Guid string,
			// which are the same orders that later get the address section.
			if(data.OrderObj != null && data.OrderObj.FMSupplierId == Guid.Empty.ToString())
			{
				var emailProperty = new EmailProperty();
				emailProperty.Obj = data.OrderObj;
				emailProperty.Metadata.ReadOnly = true;
				emailProperty.Initialize();
				ret.Add(emailProperty);
			}

			// An empty attachment list adds no row; this is also what keeps AttachmentProperty
			// from being built over an empty list.
			if(data.OrderAttachmentObjs != null && data.OrderAttachmentObjs.Count > 0)
			{
				var attachmentProperty = new AttachmentProperty();
				attachmentProperty.Obj = data.OrderAttachmentObjs;
				attachmentProperty.Initialize();
				ret.Add(attachmentProperty);
			}

			if(data.OrderObj != null && data.OrderObj.RejectReason != null)
			{
				var rejectReasonProperty = new OrderProperty.RejectReasonProperty();
				rejectReasonProperty.Obj = data.OrderObj;
				rejectReasonProperty.Initialize();
				ret.Add(rejectReasonProperty);
			}

			ret.Add(new DividerProperty());

			// Each item's component, silo and amount properties are folded into one
			// ComponentInfoProperty keyed by a zero-based position string. For example, three
			// items produce rows "0", "1" and "2". No divider is added when the item list is null.
			if(data.OrderItemObjs != null)
			{
				var position = 0;
				foreach(OrderItem item in data.OrderItemObjs)
				{
					// The component property receives the whole order as well as its own item.
					var componentId = new OrderItemProperty.ComponentIdProperty(mComponentManager, data.OrderObj);
					componentId.Obj = item;
					componentId.Initialize();

					var siloId = new OrderItemProperty.SiloIdProperty(mSiloManager);
					siloId.Obj = item;
					siloId.Initialize();

					var amount = new OrderItemProperty.AmountProperty(mAppSettings);
					amount.Obj = item;
					amount.Initialize();

					var componentInfo = new ComponentInfoProperty(position.ToString(), componentId, siloId, amount);
					componentInfo.Obj = item;
					componentInfo.Initialize();

					ret.Add(componentInfo);

					position++;
				}

				ret.Add(new DividerProperty());
			}

			// Orders with a real supplier id return early with delivery-to, farm number and
			// customer number, then a divider, bill-to and cooperative number, so the address
			// properties below are never added for them.
			if(data.OrderObj != null)
			{
				if(data.OrderObj.FMSupplierId != Guid.Empty.ToString())
				{
					var deliveryToProperty = new DeliveryToProperty(mFarmManager, mAppSettings);
					deliveryToProperty.Obj = data.OrderObj;
					deliveryToProperty.Initialize();
					ret.Add(deliveryToProperty);

					var farmNoProperty = new FarmNoProperty(mFeedSupplierManager);
					farmNoProperty.Obj = data.OrderObj;
					farmNoProperty.Initialize();
					ret.Add(farmNoProperty);

					var customerNoProperty = new CustomerNoProperty(mFeedSupplierManager);
					customerNoProperty.Obj = data.OrderObj;
					customerNoProperty.Initialize();
					ret.Add(customerNoProperty);

					ret.Add(new DividerProperty());

					var billToProperty = new BillToProperty(mOrganizationManager, mAppSettings);
					billToProperty.Obj = data.OrderObj;
					billToProperty.Initialize();
					ret.Add(billToProperty);

					var cooperativeNoProperty = new CooperativeNoProperty(mFeedSupplierManager);
					cooperativeNoProperty.Obj = data.OrderObj;
					cooperativeNoProperty.Initialize();
					ret.Add(cooperativeNoProperty);

					return ret;
				}
			}

			// Reached when the order is null or its supplier id is the empty-Guid string.
			var deliveryAddressProperty = new DeliveryAddressProperty(mFarmManager, mOrganizationUserManager, mAppSettings, mCountryManager);
			deliveryAddressProperty.Obj = data.OrderObj;
			deliveryAddressProperty.Metadata.ReadOnly = true;
			deliveryAddressProperty.Initialize();
			ret.Add(deliveryAddressProperty);

			ret.Add(new DividerProperty());

			var billingAddressProperty = new BillingAddressProperty(mOrganizationManager, mAppSettings, mCountryManager);
			billingAddressProperty.Obj = data.OrderObj;
			billingAddressProperty.Metadata.ReadOnly = true;
			// SameAsDeliveryAddress picks which billing row is visible: false or null shows this
			// one, and true hides it in favour of the farm billing address below. In every case
			// exactly one of the two rows is visible.
			if(data.OrderObj != null && data.OrderObj.SameAsDeliveryAddress != null)
			{
				billingAddressProperty.Metadata.Visible = data.OrderObj.SameAsDeliveryAddress == false;
			}
			else
			{
				billingAddressProperty.Metadata.Visible = true;
			}
			billingAddressProperty.Initialize();
			ret.Add(billingAddressProperty);

			var billingAddressForFarmProperty = new BillingAddressForFarmProperty(mFarmManager, mOrganizationUserManager, mAppSettings, mCountryManager);
			billingAddressForFarmProperty.Obj = data.OrderObj;
			billingAddressForFarmProperty.Metadata.ReadOnly = true;
			if(data.OrderObj != null && data.OrderObj.SameAsDeliveryAddress != null)
			{
				// This is the mirror of the rule above: only an explicit true shows the farm
				// billing address, and null hides it.
				billingAddressForFarmProperty.Metadata.Visible = data.OrderObj.SameAsDeliveryAddress == true;
			}
			else
			{
				billingAddressForFarmProperty.Metadata.Visible = false;
			}
			billingAddressForFarmProperty.Initialize();
			ret.Add(billingAddressForFarmProperty);

			return ret;
		}
	}
}
