/*
 * Shows the farm number held by the order's feed supplier as read-only text. The supplier key is
 * the order's FeedSupplierId, and assigned values are ignored.
 */
using MILEZO.MOB.Data.FeedOrders.Orders;
using MILEZO.MOB.Data.Masterdata.FeedSuppliers;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders.Property
{
    public class FarmNoProperty : BaseFeedSupplierProperty<Order>
    {
        #region Properties
        protected override string InternalValue
        {
            get { return Obj.FeedSupplierId; }
            set { }
        }
        #endregion

        #region constructor

        public FarmNoProperty(ITypeObjectPropModelManager<FeedSupplier> manager) : base(manager)
        {
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.DisplayName = MILEZO.MOB.Data.Resources.SiloMngtPropertyStrings.FeedOrderPropertyName_FarmNo;
            Metadata.ReadOnly = true;
        }

        #endregion

        #region Override Method

        /// <summary>
        /// Returns a dash for a null supplier or a null or empty FarmNumber. For example, "" shows
        /// "-", while "305" shows "305".
        /// </summary>
        protected override string GetString(FeedSupplier obj)
        {
            if (obj != null && !string.IsNullOrEmpty(obj.FarmNumber))
                return obj.FarmNumber;
            return "-";
        }

        #endregion

        #region Fields
        public static readonly string METADATA_ID = "farmno";
        #endregion
    }
}
