/*
 * Shows an order's delivery address, built from the farm selected in application settings and a
 * contact person. The farm key always comes from settings, and writes are ignored.
 * GetContactPersonId supplies the contact person's id from Data. The base class receives the farm
 * manager, the organization-user manager and the country manager.
 */
using System;
using System.Linq;

using MILEZO.Shared.Core.Enums;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Countries;
using MILEZO.MOB.Data.FeedOrders.Orders;
using MILEZO.MOB.Data.Organizations;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.OrganizationUsers;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders.Property
{
    public class DeliveryAddressProperty : BaseTypeFarmAddressObjProperty<Order, Farm, OrganizationUser>
    {
        #region Internal Properties
        protected override string InternalValue
        {
            get => mAppSettings.SelectedFarm;
            set { /* Don't set the value from Orders, use the value from AppSettings  */ }
        }

        /// <summary>
        /// Never returns null: a missing Data and a null or empty ContactPersonId both give
        /// string.Empty.
        /// </summary>
        protected override string GetContactPersonId()
        {
            if (Data != null)
            {
                if (!string.IsNullOrEmpty(Data.ContactPersonId))
                {
                    return Data.ContactPersonId;
                }
                else
                {
                    return string.Empty;
                }
            }
            return string.Empty;
        }

        #endregion

        #region Constructor
        public DeliveryAddressProperty(ITypeObjectPropModelManager<Farm> manager1, ITypeObjectPropModelManager<OrganizationUser> manager2, ApplicationSettings appSettings, CountryManager countryManager) : base(manager1, manager2, countryManager)
        {
            mAppSettings = appSettings;
            // The new metadata replaces the one the base constructor set, so fields not listed
            // here, such as ReadOnly, are not carried over.
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MILEZO.MOB.Data.Resources.SiloMngtPropertyStrings.FeedOrderPropertyName_DeliveryAddress,
                ValueType = DataType.Address,
            };
        }
        public static readonly string METADATA_ID = "address";
        #endregion

        #region Field
        private ApplicationSettings mAppSettings;
        #endregion
    }
}
