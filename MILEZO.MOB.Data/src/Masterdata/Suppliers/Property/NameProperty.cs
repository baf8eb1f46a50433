/*
 * Edits a supplier's Name string, with Required and maximum length taken from the shared
 * SupplierObjectInfo. No validation beyond the base is added.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Supplier;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Core.Validator;
using MOB.Common.DB;
using MOB.Common.Error;

namespace MILEZO.MOB.Data.Masterdata.Suppliers.Property
{
    public class NameProperty : BaseTypeStringObjProperty<Supplier>
    {
        public static readonly string METADATA_ID = "name";

        protected override string InternalValue
        {
            // Obj is used directly, so the property must be bound before access, or it throws.
            get { return Obj.Name; }
            set { Obj.Name = value; }
        }

        public NameProperty()
        {
            var objInfo = new SupplierObjectInfo();
            
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.SupplierPropertyName_Name,
                ValueType = DataType.String,
                Required = objInfo.Name.Required
            };
            Min = 0;
            // The length cap follows the shared definition, like the Required flag above.
            Max = objInfo.Name.MaxLength;
        }
    }
}
