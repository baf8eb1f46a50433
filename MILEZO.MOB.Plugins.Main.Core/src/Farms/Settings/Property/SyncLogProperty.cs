/*
 * Declares a node-type SettingData entry in the appsettings category, next to the two interval
 * settings there, and sets only its metadata.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Plugins.Main.Core.Farms.Settings.Property
{
    public class SyncLogProperty : BaseTypeNodeObjProperty<SettingData>
    {
        public static readonly string METADATA_ID = "synclog";

        public SyncLogProperty()
        {
            // Unlike the interval entries, ValueType here is Node and no Enums table is set.
            this.Metadata = new ObjMetadata()
            {
                Category = "appsettings",
                Id = SyncLogProperty.METADATA_ID,
                Name = SyncLogProperty.METADATA_ID,
                DisplayCategory = MainPropertyStrings.SettingPropertyCategory_ApplicationSettings,
                DisplayName = MainPropertyStrings.SettingPropertyName_SyncLog,
                ValueType = DataType.Node
            };
        }
    }
}
