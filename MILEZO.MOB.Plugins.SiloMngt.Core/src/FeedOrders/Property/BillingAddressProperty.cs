/*
 * Shows the address of the organization selected in application settings as an address field on an
 * order. The organization key always comes from settings, never from the order, and assignments
 * are ignored. The country manager is passed to the base class together with the organization
 * manager.
 */
using System;
using System.Linq;

using MILEZO.MOB.Data.Countries;
using MILEZO.MOB.Data.FeedOrders.Orders;
using MILEZO.MOB.Data.Organizations;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders.Property
{
    public class BillingAddressProperty : BaseTypeOrganizationAddressObjProperty<Order, Organization>
    {
        #region Internal Properties
        protected override string InternalValue
        {
            get { return mAppSettings.SelectedOrganization; }

            set { /* Don't set the value from Orders, use the value from AppSettings  */ }
        }
        #endregion

        #region Constructor

        public BillingAddressProperty(ITypeObjectPropModelManager<Organization> manager, ApplicationSettings appSettings, CountryManager countryManager) : base(manager, countryManager)
        {
            mAppSettings = appSettings;
            // A new ObjMetadata replaces the one the base constructor set. Any field not listed
            // here, such as ReadOnly, is not carried over.
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MILEZO.MOB.Data.Resources.SiloMngtPropertyStrings.FeedOrderPropertyName_BillingAddress,
                ValueType = DataType.Address,
            };
        }

        #endregion

        #region Fields
        private ApplicationSettings mAppSettings;
        public static readonly string METADATA_ID = "orgaddress";
        #endregion
    }
}
