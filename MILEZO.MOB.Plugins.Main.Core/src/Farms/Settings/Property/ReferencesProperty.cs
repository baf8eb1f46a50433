/*
 * Declares a node-type SettingData entry in the farmsettings category and sets only its metadata,
 * with a localized display category and name.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Plugins.Main.Core.Farms.Settings.Property
{
    public class ReferencesProperty : BaseTypeNodeObjProperty<SettingData>
    {
        /// <summary>
        /// The same string fills Id and Name, so renaming it changes both identifiers of this
        /// entry.
        /// </summary>
        public static readonly string METADATA_ID = "references";

        public ReferencesProperty()
        {
            this.Metadata = new ObjMetadata()
            {
                Category = "farmsettings",
                Id = ReferencesProperty.METADATA_ID,
                Name = ReferencesProperty.METADATA_ID,
                DisplayCategory = MainPropertyStrings.SettingPropertyCategory_FarmSettings,
                DisplayName = MainPropertyStrings.SettingPropertyName_References,
                ValueType = DataType.Node
            };
        }
    }
}
