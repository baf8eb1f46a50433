/*
 * Edits a supplier's Street string as plain text. Required and maximum length come from the shared
 * SupplierObjectInfo, and no extra validation is added.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Validator;
using MILEZO.Shared.Plugins.Main.Supplier;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Masterdata.Suppliers.Property
{
    public class StreetProperty : BaseTypeStringObjProperty<Supplier>
    {
        public static readonly string METADATA_ID = "street";

        protected override string InternalValue
        {
            // Uses Obj directly, so a supplier must be bound before reading or writing.
            get { return Obj.Street; }
            set { Obj.Street = value; }
        }

        public StreetProperty()
        {
            var objInfo = new SupplierObjectInfo();
            
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.SupplierPropertyName_Street,
                ValueType = DataType.String,
                Required = objInfo.Street.Required
            };
            Min = 0;
            // The cap comes from the same object info as Required.
            Max = objInfo.Street.MaxLength;
        }
    }
}
