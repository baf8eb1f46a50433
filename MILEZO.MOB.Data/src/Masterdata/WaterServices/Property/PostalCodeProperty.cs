/*
 * Exposes a water service's postal code as a string property whose metadata and length bounds are
 * set in the constructor from a new WaterServiceObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.WaterService;

namespace MILEZO.MOB.Data.Masterdata.WaterServices.Property
{
    /// <summary>
    /// Postal code as free text with no country-specific format check; only the length limit and
    /// required flag apply.
    /// </summary>
    public class PostalCodeProperty : BaseTypeStringObjProperty<WaterService>
    {
        public static readonly string METADATA_ID = "postalcode";

        /// <summary>
        /// Reads and writes straight through to the wrapped water service's PostalCode, so the
        /// property keeps no copy of its own.
        /// </summary>
        protected override string InternalValue
        {
            get => Obj.PostalCode;
            set => Obj.PostalCode = value;
        }

        public PostalCodeProperty()
        {
            WaterServiceObjectInfo objInfo = new WaterServiceObjectInfo();
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.WaterServicePropertyName_PostalCode,
                ValueType = DataType.String,
                Required = objInfo.PostalCode.Required,

            };
            // A minimum of zero lets an empty code pass the length bound, and the maximum comes
            // from the same object info as Required.
            Min = 0;
            Max = objInfo.PostalCode.MaxLength;
        }
    }
}
