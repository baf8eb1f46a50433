/*
 * Exposes an oil supplier's Name field as a string property; its required flag and maximum length
 * come from the shared OilSupplierObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.OilSupplier;

namespace MILEZO.MOB.Data.Masterdata.OilSuppliers.Property
{
    public class NameProperty : BaseTypeStringObjProperty<OilSupplier>
    {
        public static readonly string METADATA_ID = "name";

        /// <summary>
        /// Reads and writes Name on the wrapped supplier directly, with no conversion.
        /// </summary>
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

        public NameProperty()
        {
            OilSupplierObjectInfo objectInfo = new OilSupplierObjectInfo();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.OilSupplierPropertyName_Name,
                ValueType = DataType.String,
                Required = objectInfo.Name.Required,
            };

            // The accepted length runs from 0 to the shared Name maximum.
            Min = 0;
            Max = objectInfo.Name.MaxLength;
        }
    }
}
