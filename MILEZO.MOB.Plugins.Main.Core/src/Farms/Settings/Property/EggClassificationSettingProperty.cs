/*
 * Declares a node-type SettingData entry in the productionsettings category, the same Category and
 * DisplayCategory used by the dead-reason entry.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Plugins.Main.Core.Farms.Settings.Property
{
    public class EggClassificationSettingProperty : BaseTypeNodeObjProperty<SettingData>
    {
        public static readonly string METADATA_ID = "eggclassificationsetting";

        public EggClassificationSettingProperty()
        {
            // DisplayCategory and DisplayName are read from MainPropertyStrings once, here, so
            // each instance keeps the strings for the culture active when it was created.
            this.Metadata = new ObjMetadata()
            {
                Category = "productionsettings",
                Id = EggClassificationSettingProperty.METADATA_ID,
                Name = EggClassificationSettingProperty.METADATA_ID,
                DisplayCategory = MainPropertyStrings.SettingPropertyCategory_ProductionSettings,
                DisplayName = MainPropertyStrings.SettingPropertyName_EggClassificationSetting,
                ValueType = DataType.Node
            };
        }
    }
}
