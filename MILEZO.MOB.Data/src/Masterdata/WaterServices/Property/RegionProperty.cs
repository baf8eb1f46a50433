/*
 * Exposes a water service's region as a string property; the constructor sets metadata and length
 * bounds from the shared object info, and InternalValue maps onto the wrapped object's Region.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.WaterService;

namespace MILEZO.MOB.Data.Masterdata.WaterServices.Property
{
    /// <summary>
    /// Region or state of the address; plain string with the shared length limit and required flag.
    /// </summary>
    public class RegionProperty : BaseTypeStringObjProperty<WaterService>
    {
        /// <summary>
        /// Serves as both the metadata Id and Name for this property.
        /// </summary>
        public static readonly string METADATA_ID = "region";

        protected override string InternalValue
        {
            get => Obj.Region;
            set => Obj.Region = value;
        }

        public RegionProperty()
        {
            WaterServiceObjectInfo objInfo = new WaterServiceObjectInfo();
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.WaterServicePropertyName_Region,
                ValueType = DataType.String,
                Required = objInfo.Region.Required,

            };
            // A zero minimum and the object info's maximum length bound the value's length.
            Min = 0;
            Max = objInfo.Region.MaxLength;
        }
    }
}
