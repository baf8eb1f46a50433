/*
 * Edits a supplier's City string. Required and maximum length are taken from the shared
 * SupplierObjectInfo, so the local limits follow that definition.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Validator;
using MILEZO.Shared.Plugins.Main.Supplier;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Masterdata.Suppliers.Property
{
    public class CityProperty : BaseTypeStringObjProperty<Supplier>
    {
        public static readonly string METADATA_ID = "city";

        protected override string InternalValue
        {
            // Goes straight to Obj, so the property must be bound to a supplier before its value
            // is read or written.
            get { return Obj.City; }
            set { Obj.City = value; }
        }

        public CityProperty()
        {
            var objInfo = new SupplierObjectInfo();
            
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.SupplierPropertyName_City,
                ValueType = DataType.String,
                Required = objInfo.City.Required
            };
            Min = 0;
            // Max comes from the same object info as Required.
            Max = objInfo.City.MaxLength;
        }
    }
}
