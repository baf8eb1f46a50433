/*
 * Edits a supplier's Region string as plain text. Required and maximum length come from the shared
 * SupplierObjectInfo, and no extra validation is added.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Validator;
using MILEZO.Shared.Plugins.Main.Supplier;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Masterdata.Suppliers.Property
{
    public class RegionProperty : BaseTypeStringObjProperty<Supplier>
    {
        public static readonly string METADATA_ID = "region";

        protected override string InternalValue
        {
            // Uses Obj directly, so a supplier must be bound before reading or writing.
            get { return Obj.Region; }
            set { Obj.Region = value; }
        }

        public RegionProperty()
        {
            var objInfo = new SupplierObjectInfo();
            
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.SupplierPropertyName_Region,
                ValueType = DataType.String,
                Required = objInfo.Region.Required
            };
            Min = 0;
            // The cap comes from the same object info as Required.
            Max = objInfo.Region.MaxLength;
        }
    }
}
