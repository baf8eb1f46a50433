/*
 * Exposes an oil supplier's Region field as a string property; its required flag and maximum
 * length come from the shared OilSupplierObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.OilSupplier;


namespace MILEZO.MOB.Data.Masterdata.OilSuppliers.Property
{
    public class RegionProperty : BaseTypeStringObjProperty<OilSupplier>
    {
        public static readonly string METADATA_ID = "region";

        /// <summary>
        /// Reads and writes Region on the wrapped supplier directly, with no conversion.
        /// </summary>
        protected override string InternalValue
        {
            get
            {
                return Obj.Region;
            }

            set
            {
                Obj.Region = value;
            }
        }

        public RegionProperty()
        {
            OilSupplierObjectInfo objectInfo = new OilSupplierObjectInfo();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.OilSupplierPropertyName_Region,
                ValueType = DataType.String,
                Required = objectInfo.Region.Required,
            };

            // The accepted length runs from 0 to the shared Region maximum.
            Min = 0;
            Max = objectInfo.Region.MaxLength;
        }
    }
}
