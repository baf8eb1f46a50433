/*
 * Exposes an oil supplier's Fax field as a string property; its required flag and maximum length
 * come from the shared OilSupplierObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.OilSupplier;

namespace MILEZO.MOB.Data.Masterdata.OilSuppliers.Property
{
    public class FaxProperty : BaseTypeStringObjProperty<OilSupplier>
    {
        public static readonly string METADATA_ID = "fax";

        /// <summary>
        /// Reads and writes Fax on the wrapped supplier directly, with no conversion.
        /// </summary>
        protected override string InternalValue
        {
            get
            {
                return Obj.Fax;
            }

            set
            {
                Obj.Fax = value;
            }
        }

        public FaxProperty()
        {
            OilSupplierObjectInfo objectInfo = new OilSupplierObjectInfo();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.OilSupplierPropertyName_Fax,
                ValueType = DataType.String,
                Required = objectInfo.Fax.Required,
            };

            // The accepted length runs from 0 to the shared Fax maximum.
            Min = 0;
            Max = objectInfo.Fax.MaxLength;
        }
    }
}
