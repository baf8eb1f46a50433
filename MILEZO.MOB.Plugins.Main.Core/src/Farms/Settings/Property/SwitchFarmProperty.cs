/*
 * Declares a node-type SettingData entry in the switchorganizationandfarm category. This category
 * is shared with the organization entry, so both carry the same localized display category.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Plugins.Main.Core.Farms.Settings.Property
{
    public class SwitchFarmProperty : BaseTypeNodeObjProperty<SettingData>
    {
        public static readonly string METADATA_ID = "switchfarm";

        public SwitchFarmProperty()
        {
            // ValueType is Node, so this entry has no scalar value mapping, unlike the enum-based
            // interval properties.
            this.Metadata = new ObjMetadata()
            {
                Category = "switchorganizationandfarm",
                Id = SwitchFarmProperty.METADATA_ID,
                Name = SwitchFarmProperty.METADATA_ID,
                DisplayCategory = MainPropertyStrings.SettingPropertyCategory_SwitchOrganizationAndFarm,
                DisplayName = MainPropertyStrings.SettingPropertyName_SwitchFarm,
                ValueType = DataType.Node
            };
        }
    }
}
