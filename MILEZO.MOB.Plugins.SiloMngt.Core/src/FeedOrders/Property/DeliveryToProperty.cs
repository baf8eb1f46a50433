/*
 * Shows the order's delivery-to farm as a read-only property. Its value is the farm selected in
 * application settings, not a field of the order, and writes are ignored. The displayed farm
 * therefore changes only when the selection does.
 */
using System.Linq;

using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.FeedOrders.Orders;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders.Property
{
    public class DeliveryToProperty : BaseFarmProperty<Order>
    {
        #region Internal Properties
        protected override string InternalValue
        {
            get { return mAppSettings.SelectedFarm; }

            set { /* Don't set the value from Orders, use the value from AppSettings  */ }
        }
        #endregion

        #region Constructor

        public DeliveryToProperty(ITypeObjectPropModelManager<Farm> manager, ApplicationSettings appSettings) : base(manager)
        {
            mAppSettings = appSettings;
            // Id and Name share METADATA_ID. The metadata from the base constructor is edited in
            // place, not replaced.
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.DisplayName = MILEZO.MOB.Data.Resources.SiloMngtPropertyStrings.FeedOrderPropertyName_DeliveryTo;
            Metadata.ReadOnly = true;
        }

        #endregion

        #region Fields
        private ApplicationSettings mAppSettings;
        public static readonly string METADATA_ID = "deliveryto";
        #endregion
    }
}
