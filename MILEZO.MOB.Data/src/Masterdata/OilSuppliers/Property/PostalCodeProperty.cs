/*
 * Exposes an oil supplier's PostalCode field as a string property; its required flag and maximum
 * length come from the shared OilSupplierObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.OilSupplier;

namespace MILEZO.MOB.Data.Masterdata.OilSuppliers.Property
{
    public class PostalCodeProperty : BaseTypeStringObjProperty<OilSupplier>
    {
        public static readonly string METADATA_ID = "postalcode";

        /// <summary>
        /// Reads and writes PostalCode on the wrapped supplier directly, with no format check.
        /// </summary>
        protected override string InternalValue
        {
            get
            {
                return Obj.PostalCode;
            }

            set
            {
                Obj.PostalCode = value;
            }
        }

        public PostalCodeProperty()
        {
            OilSupplierObjectInfo objectInfo = new OilSupplierObjectInfo();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.OilSupplierPropertyName_PostalCode,
                ValueType = DataType.String,
                Required = objectInfo.PostalCode.Required,
            };

            // The accepted length runs from 0 to the shared PostalCode maximum.
            Min = 0;
            Max = objectInfo.PostalCode.MaxLength;
        }
    }
}
