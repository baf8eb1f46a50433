/*
 * Declares a node-type SettingData entry in the farmsettings category, with localized category and
 * display names. It has no value logic of its own.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Plugins.Main.Core.Farms.Settings.Property
{
    public class DetailsProperty : BaseTypeNodeObjProperty<SettingData>
    {
        public static readonly string METADATA_ID = "details";

        public DetailsProperty()
        {
            // Id and Name are both taken from METADATA_ID, so changing that key renames the entry
            // in both places.
            this.Metadata = new ObjMetadata()
            {
                Category = "farmsettings",
                Id = DetailsProperty.METADATA_ID,
                Name = DetailsProperty.METADATA_ID,
                DisplayCategory = MainPropertyStrings.SettingPropertyCategory_FarmSettings,
                DisplayName = MainPropertyStrings.SettingPropertyName_Details,
                ValueType = DataType.Node
            };
        }
    }
}
