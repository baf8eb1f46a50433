/*
 * Shows the cooperative number of the order's feed supplier as read-only text. The supplier key is
 * taken from the order's FeedSupplierId, and writes are ignored.
 */
using MILEZO.MOB.Data.FeedOrders.Orders;
using MILEZO.MOB.Data.Masterdata.FeedSuppliers;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders.Property
{
    public class CooperativeNoProperty : BaseFeedSupplierProperty<Order>
    {
        #region Properties
        protected override string InternalValue
        {
            get { return Obj.FeedSupplierId; }
            set { }
        }
        #endregion

        #region constructor

        public CooperativeNoProperty(ITypeObjectPropModelManager<FeedSupplier> manager) : base(manager)
        {
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.DisplayName = MILEZO.MOB.Data.Resources.SiloMngtPropertyStrings.FeedOrderPropertyName_CooperativeNo;
            Metadata.ReadOnly = true;
        }

        #endregion

        #region Override Method

        /// <summary>
        /// Falls back to a dash when no supplier is given or its number is null or empty. For
        /// example, a CooperativeNumber of "" shows "-", while "12" shows "12".
        /// </summary>
        protected override string GetString(FeedSupplier obj)
        {
            if (obj != null && !string.IsNullOrEmpty(obj.CooperativeNumber))
                return obj.CooperativeNumber;
            return "-";
        }

        #endregion

        #region Fields
        public static readonly string METADATA_ID = "cooperativeno";
        #endregion
    }
}
