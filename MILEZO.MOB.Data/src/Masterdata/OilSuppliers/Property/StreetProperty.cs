/*
 * Exposes an oil supplier's Street field as a string property; its required flag and maximum
 * length come from the shared OilSupplierObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.OilSupplier;

namespace MILEZO.MOB.Data.Masterdata.OilSuppliers.Property
{
    public class StreetProperty : BaseTypeStringObjProperty<OilSupplier>
    {
        public static readonly string METADATA_ID = "street";

        /// <summary>
        /// Reads and writes Street on the wrapped supplier directly, with no conversion.
        /// </summary>
        protected override string InternalValue
        {
            get
            {
                return Obj.Street;
            }

            set
            {
                Obj.Street = value;
            }
        }

        public StreetProperty()
        {
            OilSupplierObjectInfo objectInfo = new OilSupplierObjectInfo();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.OilSupplierPropertyName_Street,
                ValueType = DataType.String,
                Required = objectInfo.Street.Required,
            };

            // The accepted length runs from 0 to the shared Street maximum.
            Min = 0;
            Max = objectInfo.Street.MaxLength;
        }
    }
}
