/*
 * Declares a node-type SettingData entry in the switchorganizationandfarm category, alongside the
 * farm-switch entry, and sets only its metadata.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Plugins.Main.Core.Farms.Settings.Property
{
    public class SwitchOrganizationProperty : BaseTypeNodeObjProperty<SettingData>
    {
        public static readonly string METADATA_ID = "switchorganization";

        public SwitchOrganizationProperty()
        {
            // Category and DisplayCategory match SwitchFarmProperty's, so changing one entry's
            // category separates the pair.
            this.Metadata = new ObjMetadata()
            {
                Category = "switchorganizationandfarm",
                Id = SwitchOrganizationProperty.METADATA_ID,
                Name = SwitchOrganizationProperty.METADATA_ID,
                DisplayCategory = MainPropertyStrings.SettingPropertyCategory_SwitchOrganizationAndFarm,
                DisplayName = MainPropertyStrings.SettingPropertyName_SwitchOrganization,
                ValueType = DataType.Node
            };
        }
    }
}
