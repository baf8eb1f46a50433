/*
 * Exposes an oil supplier's City field as a string property; its required flag and maximum length
 * come from the shared OilSupplierObjectInfo description of the supplier.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.OilSupplier;

namespace MILEZO.MOB.Data.Masterdata.OilSuppliers.Property
{
    public class CityProperty : BaseTypeStringObjProperty<OilSupplier>
    {
        public static readonly string METADATA_ID = "city";

        /// <summary>
        /// Reads and writes City on the wrapped supplier directly, with no conversion or trimming.
        /// </summary>
        protected override string InternalValue
        {
            get
            {
                return Obj.City;
            }

            set
            {
                Obj.City = value;
            }
        }

        public CityProperty()
        {
            OilSupplierObjectInfo objectInfo = new OilSupplierObjectInfo();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.OilSupplierPropertyName_City,
                ValueType = DataType.String,
                Required = objectInfo.City.Required,
            };

            // The accepted length runs from 0 to the shared maximum for City.
            Min = 0;
            Max = objectInfo.City.MaxLength;
        }
    }
}
