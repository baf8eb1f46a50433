/*
 * Base for properties whose value refers to an FMSupplier, following the same pattern as the farm
 * variant. Its resource id "feedmanagement/suppliers" is the same string FMSupplierApiManager and
 * FMSupplierManager use. It shows the supplier's Name, or "-" when none is given.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.FeedOrders.FMSuppliers
{
    public abstract class BaseFMSupplierProperty<TObj> : BaseTypeObjectObjProperty<TObj, FMSupplier> where TObj : class
    {
        public override string ResourceId
        {
            get
            {
                return "feedmanagement/suppliers";
            }
        }

        protected BaseFMSupplierProperty(ITypeObjectPropModelManager<FMSupplier> manager) : base(manager)
        {
            Metadata = new ObjMetadata()
            {
                DisplayName = MainPropertyStrings.FeedOrderPropertyName_Supplier,
                ValueType = DataType.Object
            };
        }

        protected override string GetString(FMSupplier obj)
        {
            if (obj != null)
                return obj.Name;
            else
                return "-";
        }
    }
}
