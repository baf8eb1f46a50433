/*
 * Reference property linking a feed supplier to an FMSupplier record through the supplier manager
 * given to the base class.
 */
using MOB.Common.DB.Attribute;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Error;
using MILEZO.MOB.Data.FeedOrders.FMSuppliers.Property;
using MILEZO.MOB.Data.FeedOrders.FMSuppliers;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.FeedSuppliers.Property
{
    public class FMSupplierIdProperty : BaseFMSupplierProperty<FeedSupplier>
    {
        public static readonly string METADATA_ID = "fmsupplierid";

        protected override string InternalValue
        {
            get { return Obj.FMSupplierId; }
            set { Obj.FMSupplierId = value; }
        }

        #region Constructor

        public FMSupplierIdProperty(ITypeObjectPropModelManager<FMSupplier> manager)
            : base(manager)
        {
            var objInfo = new FeedSupplierObjectInfoExtensions();

            // Metadata already exists from the base constructor; Required comes out true because
            // the metadata extension forces FMSupplierId to be required.
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Required = objInfo.FMSupplierId.Required;
        }

        #endregion
    }
}
