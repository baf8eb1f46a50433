/*
 * Exposes an oil supplier's Phone field as a string property; its required flag and maximum length
 * come from the shared OilSupplierObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.OilSupplier;

namespace MILEZO.MOB.Data.Masterdata.OilSuppliers.Property
{
    public class PhoneProperty : BaseTypeStringObjProperty<OilSupplier>
    {
        public static readonly string METADATA_ID = "phone";

        /// <summary>
        /// Reads and writes Phone on the wrapped supplier directly, with no format check.
        /// </summary>
        protected override string InternalValue
        {
            get
            {
                return Obj.Phone;
            }

            set
            {
                Obj.Phone = value;
            }
        }

        public PhoneProperty()
        {
            OilSupplierObjectInfo objectInfo = new OilSupplierObjectInfo();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.OilSupplierPropertyName_Phone,
                ValueType = DataType.String,
                Required = objectInfo.Phone.Required,
            };

            // The accepted length runs from 0 to the shared Phone maximum.
            Min = 0;
            Max = objectInfo.Phone.MaxLength;
        }
    }
}
