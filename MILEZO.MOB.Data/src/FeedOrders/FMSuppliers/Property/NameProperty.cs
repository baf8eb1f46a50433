/*
 * Read-only string property for FMSupplier.Name under id "fmname", labelled with the supplier-name
 * string. Get and set pass straight through to the wrapped supplier, so Obj must be set before
 * access.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.FeedOrders.FMSuppliers.Property
{
    public class NameProperty : BaseTypeStringObjProperty<FMSupplier>
    {
        public static readonly string METADATA_ID = "fmname";

        public NameProperty()
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.FMSupplierPropertyName_Name,
                ValueType = DataType.String,
                ReadOnly = true
            };
        }

        protected override string InternalValue
        {
            get
            {
                return Obj.Name;
            }
            set
            {
                Obj.Name = value;
            }
        }
    }
}
