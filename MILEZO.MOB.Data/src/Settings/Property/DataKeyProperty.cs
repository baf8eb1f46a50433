/*
 * Exposes a UiSetting's DataKey as a string property, reading and writing the field directly. It
 * takes the required flag and maximum length from UiSettingObjectInfo, so the property's rules
 * stay the same as that shared description.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.Setting;

namespace MILEZO.MOB.Data.Settings.Property
{
    //Data Key
    public class DataKeyProperty : BaseTypeStringObjProperty<UiSetting>
    {
        public static readonly string METADATA_ID = "datakey";

        protected override string InternalValue
        {
            get => Obj.DataKey;
            set => Obj.DataKey = value;
        }

        public DataKeyProperty()
        {
            var settingObjInfo = new UiSettingObjectInfo();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = Resources.MainPropertyStrings.UiSettingPropertyName_DataKey,
                ValueType = DataType.String,

                Required = settingObjInfo.DataKey.Required,
            };

            // Max is the string length limit taken from the DataKey entry.
            Max = settingObjInfo.DataKey.MaxLength;
        }
    }
}
