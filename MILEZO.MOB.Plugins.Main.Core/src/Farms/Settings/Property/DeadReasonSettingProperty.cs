/*
 * Declares a node-type setting entry over SettingData in the productionsettings category. Its only
 * work is filling in the metadata record when it is constructed.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Plugins.Main.Core.Farms.Settings.Property
{
    public class DeadReasonSettingProperty : BaseTypeNodeObjProperty<SettingData>
    {
        /// <summary>
        /// This is static readonly rather than const, so unlike the interval properties' ids it
        /// cannot be used as a switch case label or an attribute argument.
        /// </summary>
        public static readonly string METADATA_ID = "deadreasonsetting";

        public DeadReasonSettingProperty()
        {
            this.Metadata = new ObjMetadata()
            {
                Category = "productionsettings",
                Id = DeadReasonSettingProperty.METADATA_ID,
                Name = DeadReasonSettingProperty.METADATA_ID,
                DisplayCategory = MainPropertyStrings.SettingPropertyCategory_ProductionSettings,
                DisplayName = MainPropertyStrings.SettingPropertyName_DeadReasonSetting,
                ValueType = DataType.Node
            };
        }
    }
}
