/*
 * Edits a supplier's PostalCode as plain text. Required and maximum length come from the shared
 * SupplierObjectInfo, and there is no format check of its own.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Validator;
using MILEZO.Shared.Plugins.Main.Supplier;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Masterdata.Suppliers.Property
{
    public class PostalCodeProperty : BaseTypeStringObjProperty<Supplier>
    {
        public static readonly string METADATA_ID = "postalcode";

        protected override string InternalValue
        {
            // Uses Obj directly, so binding a supplier must come before any access.
            get { return Obj.PostalCode; }
            set { Obj.PostalCode = value; }
        }

        public PostalCodeProperty()
        {
            var objInfo = new SupplierObjectInfo();
            
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.SupplierPropertyName_PostalCode,
                ValueType = DataType.String,
                Required = objInfo.PostalCode.Required
            };
            Min = 0;
            // The cap comes from the same object info as Required.
            Max = objInfo.PostalCode.MaxLength;
        }
    }
}
