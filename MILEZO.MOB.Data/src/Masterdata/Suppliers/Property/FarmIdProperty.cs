/*
 * Binds a supplier's FarmId to the shared farm property behavior. The field is hidden from
 * display, and its Required flag comes from SupplierObjectInfo.
 */
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.Supplier;

namespace MILEZO.MOB.Data.Masterdata.Suppliers.Property
{
    public class FarmIdProperty : BaseFarmProperty<Supplier>
    {
        public static readonly string METADATA_ID = "farmid";

        protected override string InternalValue {
            get { return Obj.FarmId; }
            set { Obj.FarmId = value; }
        }

        public FarmIdProperty(ITypeObjectPropModelManager<Farm> manager) : base(manager)
        {
            var objInfo = new SupplierObjectInfo();
            
            // Metadata here is the instance the base constructor created; only these four settings
            // are changed.
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Visible = false;
            Metadata.Required = objInfo.FarmId.Required;
        }
    }
}
