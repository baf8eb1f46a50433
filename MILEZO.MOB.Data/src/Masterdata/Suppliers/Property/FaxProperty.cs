/*
 * Edits a supplier's Fax string; Required and maximum length come from the shared
 * SupplierObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Validator;
using MILEZO.Shared.Plugins.Main.Supplier;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Masterdata.Suppliers.Property
{
    public class FaxProperty : BaseTypeStringObjProperty<Supplier>
    {
        public static readonly string METADATA_ID = "fax";

        protected override string InternalValue
        {
            // Reads and writes go to Obj directly, so access throws until a supplier is bound.
            get { return Obj.Fax; }
            set { Obj.Fax = value; }
        }

        public FaxProperty()
        {
            var objInfo = new SupplierObjectInfo();
            
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.SupplierPropertyName_Fax,
                ValueType = DataType.String,
                Required = objInfo.Fax.Required
            };
            Min = 0;
            // The cap uses the same object info instance as Required above.
            Max = objInfo.Fax.MaxLength;
        }
    }
}
