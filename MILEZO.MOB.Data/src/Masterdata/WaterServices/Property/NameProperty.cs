/*
 * Exposes a water service's name as a string property that reads and writes Obj.Name, with its
 * metadata and length bounds set once in the constructor.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.WaterService;

namespace MILEZO.MOB.Data.Masterdata.WaterServices.Property
{
    /// <summary>
    /// Display name of the water service; its length and required flag come from the shared object
    /// info.
    /// </summary>
    public class NameProperty : BaseTypeStringObjProperty<WaterService>
    {
        public static readonly string METADATA_ID = "name";

        protected override string InternalValue
        {
            get => Obj.Name;
            set => Obj.Name = value;
        }

        public NameProperty()
        {
            WaterServiceObjectInfo objInfo = new WaterServiceObjectInfo();
            // Metadata is replaced with a new object, so every field not set here keeps the
            // ObjMetadata default.
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.WaterServicePropertyName_Name,
                ValueType = DataType.String,
                Required = objInfo.Name.Required,

            };
            // Min 0 lets an empty name pass the length bound; only Required decides whether a name
            // must be entered.
            Min = 0;
            Max = objInfo.Name.MaxLength;
        }
    }
}
