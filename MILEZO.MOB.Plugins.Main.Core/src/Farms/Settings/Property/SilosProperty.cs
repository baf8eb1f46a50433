/*
 * Declares a node-type SettingData entry in the farmsettings category. Its constructor builds the
 * metadata, and no value conversion is defined.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Plugins.Main.Core.Farms.Settings.Property
{
    public class SilosProperty : BaseTypeNodeObjProperty<SettingData>
    {
        /// <summary>
        /// This string is used as both Id and Name in the metadata built below.
        /// </summary>
        public static readonly string METADATA_ID = "silos";

        public SilosProperty()
        {
            this.Metadata = new ObjMetadata()
            {
                Category = "farmsettings",
                Id = SilosProperty.METADATA_ID,
                Name = SilosProperty.METADATA_ID,
                DisplayCategory = MainPropertyStrings.SettingPropertyCategory_FarmSettings,
                DisplayName = MainPropertyStrings.SettingPropertyName_Silos,
                ValueType = DataType.Node
            };
        }
    }
}
