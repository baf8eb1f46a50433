/*
 * Shows the customer number of the order's feed supplier as read-only text. The supplier key is
 * the order's FeedSupplierId, and writes are ignored.
 */
using MILEZO.MOB.Data.FeedOrders.Orders;
using MILEZO.MOB.Data.Masterdata.FeedSuppliers;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders.Property
{
    public class CustomerNoProperty : BaseFeedSupplierProperty<Order>
    {
        #region Properties
        protected override string InternalValue
        {
            get { return Obj.FeedSupplierId; }
            set { }
        }
        #endregion

        #region constructor

        public CustomerNoProperty(ITypeObjectPropModelManager<FeedSupplier> manager) : base(manager)
        {
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.DisplayName = MILEZO.MOB.Data.Resources.SiloMngtPropertyStrings.FeedOrderPropertyName_CustomerNo;
            Metadata.ReadOnly = true;
        }

        #endregion

        #region Override Method

        /// <summary>
        /// Returns a dash when the supplier is missing or its CustomerNumber is null or empty. For
        /// example, "" shows "-", while "A7" shows "A7".
        /// </summary>
        protected override string GetString(FeedSupplier obj)
        {
            if (obj != null && !string.IsNullOrEmpty(obj.CustomerNumber))
                return obj.CustomerNumber;
            return "-";
        }

        #endregion

        #region Fields
        public static readonly string METADATA_ID = "customerno";
        #endregion
    }
}
