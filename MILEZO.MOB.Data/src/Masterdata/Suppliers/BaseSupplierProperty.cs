/*
 * Base for properties whose value points at a Supplier record: it binds them to the supplier
 * resource id and marks them object-typed, and it shows a supplier by its name.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.Suppliers
{
    public abstract class BaseSupplierProperty<TObj> : BaseTypeObjectObjProperty<TObj, Supplier> where TObj : class
    {
        public override string ResourceId => SupplierManager.RESOURCE_ID;

        protected BaseSupplierProperty(ITypeObjectPropModelManager<Supplier> manager) : base(manager)
        {
            Metadata = new ObjMetadata
            {
                DisplayName = MasterDataPropertyStrings.SupplierPropertyName,

                ValueType = DataType.Object
            };
        }

        protected override string GetString(Supplier obj)
        {
            // A null supplier fails the type pattern, so an unset reference shows as "-".
            if (obj is Supplier supplier) return supplier.Name;
            return "-";
        }
    }
}
