/*
 * Exposes a UiSetting's DataValue as a string property, reading and writing the field directly. It
 * takes the required flag and the length limit from UiSettingObjectInfo, so validation here
 * follows the shared description of that field and changes whenever that description changes.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.Setting;

namespace MILEZO.MOB.Data.Settings.Property
{
    //Data Value
    public class DataValueProperty : BaseTypeStringObjProperty<UiSetting>
    {
        public static readonly string METADATA_ID = "datavalue";

        protected override string InternalValue
        {
            get => Obj.DataValue;
            set => Obj.DataValue = value;
        }

        public DataValueProperty()
        {
            var settingObjInfo = new UiSettingObjectInfo();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = Resources.MainPropertyStrings.UiSettingPropertyName_DataValue,
                ValueType = DataType.String,

                Required = settingObjInfo.DataValue.Required,
            };

            // The length limit also comes from the DataValue entry.
            Max = settingObjInfo.DataValue.MaxLength;
        }
    }
}
