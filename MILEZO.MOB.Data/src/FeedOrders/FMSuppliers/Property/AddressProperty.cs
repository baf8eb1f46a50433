/*
 * Read-only string property for FMSupplier.Address under id "fmaddress". Reads and writes go
 * straight to the wrapped supplier, so Obj must be set before the value is used.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.FeedOrders.FMSuppliers.Property
{
    public class AddressProperty : BaseTypeStringObjProperty<FMSupplier>
    {
        public static readonly string METADATA_ID = "fmaddress";

        public AddressProperty()
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.FMSupplierPropertyName_Address,
                ValueType = DataType.String,
                ReadOnly = true
            };
        }

        protected override string InternalValue
        {
            get
            {
                return Obj.Address;
            }
            set
            {
                Obj.Address = value;
            }
        }
    }
}
