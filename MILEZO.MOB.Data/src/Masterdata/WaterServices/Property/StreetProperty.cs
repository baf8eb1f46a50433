/*
 * Exposes a water service's street line as a string property, mapping InternalValue onto the
 * wrapped object's Street and taking its required flag and maximum length from the shared object
 * info.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.WaterService;

namespace MILEZO.MOB.Data.Masterdata.WaterServices.Property
{
    /// <summary>
    /// Street line of the address; plain string with the shared length limit and required flag.
    /// </summary>
    public class StreetProperty : BaseTypeStringObjProperty<WaterService>
    {
        public static readonly string METADATA_ID = "street";

        protected override string InternalValue
        {
            get => Obj.Street;
            set => Obj.Street = value;
        }

        public StreetProperty()
        {
            // A new object info is created for each property instance and read here only for
            // Street's limits.
            WaterServiceObjectInfo objInfo = new WaterServiceObjectInfo();
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.WaterServicePropertyName_Street,
                ValueType = DataType.String,
                Required = objInfo.Street.Required,

            };
            // A minimum of zero means the length check alone never rejects an empty street.
            Min = 0;
            Max = objInfo.Street.MaxLength;
        }
    }
}
