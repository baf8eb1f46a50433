/*
 * Read-only billing address property for an order, built from farm and organization-user data
 * through the base class. The farm comes from the application's selected farm rather than from the
 * order, and the contact person comes from Data. All three managers are passed straight to the
 * base.
 */
using MILEZO.MOB.Data.Countries;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.FeedOrders.Orders;
using MILEZO.MOB.Data.Organizations;
using MILEZO.MOB.Data.OrganizationUsers;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.SiloMngt.Core.Resources;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders.Property
{
	public class BillingAddressForFarmProperty : BaseTypeFarmAddressObjProperty<Order, Farm, OrganizationUser>
	{
		public static readonly string METADATA_ID = "billingaddressforfarm";

        /// <summary>
        /// Kept only so InternalValue can read the selected farm when it is asked.
        /// </summary>
        ApplicationSettings mAppSettings;

		public BillingAddressForFarmProperty(
			ITypeObjectPropModelManager<Farm> manager1,
			ITypeObjectPropModelManager<OrganizationUser> manager2,
			ApplicationSettings appSettings,
			CountryManager countryManager)
			: base(manager1, manager2, countryManager)
		{
            mAppSettings = appSettings;
			Metadata = new ObjMetadata 
			{ 
				Id = METADATA_ID, 
				Name = METADATA_ID, 
				DisplayName = SiloMngtPropertyStrings.FeedOrderPropertyName_BillingAddress, 
				ValueType = DataType.Address,
				ReadOnly = true
			};
		}

		/// <summary>
		/// The farm key is whatever farm is selected in the application settings at read time, so
		/// it follows the current selection rather than a value stored on the order. Writes are
		/// ignored.
		/// </summary>
		protected override string InternalValue
		{
			get 
			{ 
				return mAppSettings.SelectedFarm;
			}
			set
			{
			}
		}

		/// <summary>
		/// Unlike the farm key, the contact person id is taken from Data instead of from the
		/// application settings.
		/// </summary>
		protected override string GetContactPersonId()
		{
			return Data.ContactPersonId;
		}
	}
}
