/*
 * Required feed supplier selector for an order, stored in Order.FeedSupplierId. It keeps the base
 * metadata and adds the "filterbyenableorder" extra set to true.
 */
using MILEZO.MOB.Data.Masterdata.FeedSuppliers;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.FeedOrders.Orders.OrderProperty
{
    public class FeedSupplierIdProperty : BaseFeedSupplierProperty<Order>
    {
        public static readonly string METADATA_ID = "feedsupplier";

        public FeedSupplierIdProperty(ITypeObjectPropModelManager<FeedSupplier> manager) : base(manager)
        {
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Required = true;
            Extras.Add("filterbyenableorder", true);
        }

        protected override string InternalValue
        {
            get
            {
                return Obj.FeedSupplierId;
            }
            set
            {
                Obj.FeedSupplierId = value;
                // Setting the supplier also copies that supplier's Email onto the order when the
                // manager finds it. If GetData returns null, the order keeps its previous Email,
                // which may belong to another supplier.
                var data = mManager.GetData(value);
                if (data != null)
                {
                    Obj.Email = data.Email;
                }
            }
        }
    }
}
