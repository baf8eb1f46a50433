/*
 * Shows the order's bill-to organization as a read-only property. The value comes from the
 * organization currently selected in application settings rather than from the order, and writes
 * are ignored. Every order therefore shows the same organization until the selection changes.
 */
using System.Linq;

using MILEZO.MOB.Data.FeedOrders.Orders;
using MILEZO.MOB.Data.Organizations;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders.Property
{
    public class BillToProperty : BaseOrganizationProperty<Order>
    {
        #region Internal Properties
        protected override string InternalValue
        {
            get { return mAppSettings.SelectedOrganization; }

            set { /* Don't set the value from Orders, use the value from AppSettings  */ }
        }
        #endregion

        #region Constructor

        public BillToProperty(ITypeObjectPropModelManager<Organization> manager, ApplicationSettings appSettings) : base(manager)
        {
            mAppSettings = appSettings;
            // Id and Name both take METADATA_ID. The metadata created by the base constructor is
            // edited in place, not replaced.
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.DisplayName = MILEZO.MOB.Data.Resources.SiloMngtPropertyStrings.FeedOrderPropertyName_BillTo;
            Metadata.ReadOnly = true;
        }

        #endregion

        #region Fields
        private ApplicationSettings mAppSettings;
        public static readonly string METADATA_ID = "billto";
        #endregion
    }
}
