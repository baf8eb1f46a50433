/*
 * Edits a supplier's Phone string as plain text. Required and maximum length come from the shared
 * SupplierObjectInfo, and no phone format check is added.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Validator;
using MILEZO.Shared.Plugins.Main.Supplier;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Masterdata.Suppliers.Property
{
    public class PhoneProperty : BaseTypeStringObjProperty<Supplier>
    {
        public static readonly string METADATA_ID = "phone";

        protected override string InternalValue
        {
            // Goes straight to Obj, so a supplier must be bound before any read or write.
            get { return Obj.Phone; }
            set { Obj.Phone = value; }
        }

        public PhoneProperty()
        {
            var objInfo = new SupplierObjectInfo();
            
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.SupplierPropertyName_Phone,
                ValueType = DataType.String,
                Required = objInfo.Phone.Required
            };
            Min = 0;
            // Max follows the shared length limit from the same object info.
            Max = objInfo.Phone.MaxLength;
        }
    }
}
