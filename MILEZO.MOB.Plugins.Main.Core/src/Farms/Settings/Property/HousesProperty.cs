/*
 * Declares a node-type SettingData entry under the farmsettings category, with only metadata set
 * and no value mapping of its own.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Plugins.Main.Core.Farms.Settings.Property
{
    public class HousesProperty : BaseTypeNodeObjProperty<SettingData>
    {
        /// <summary>
        /// This key also becomes both Id and Name, so it must differ from the other farmsettings
        /// keys to keep entries apart.
        /// </summary>
        public static readonly string METADATA_ID = "houses";

        public HousesProperty()
        {
            this.Metadata = new ObjMetadata()
            {
                Category = "farmsettings",
                Id = HousesProperty.METADATA_ID,
                Name = HousesProperty.METADATA_ID,
                DisplayCategory = MainPropertyStrings.SettingPropertyCategory_FarmSettings,
                DisplayName = MainPropertyStrings.SettingPropertyName_Houses,
                ValueType = DataType.Node
            };
        }
    }
}
