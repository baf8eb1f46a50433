/*
 * Exposes a UiSetting's integer Revision as a numeric property, with the required flag and the min
 * and max bounds taken from UiSettingObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.Setting;

namespace MILEZO.MOB.Data.Settings.Property
{
    //Revision
    public class RevisionProperty : BaseTypeNumericObjProperty<UiSetting>
    {
        public static readonly string METADATA_ID = "revision";

        protected override decimal? InternalValue
        {
            get => Obj.Revision;
            // value.Value requires a non-null value. The cast to int truncates toward zero, so 3.7
            // is stored as 3.
            set => Obj.Revision = (int)value.Value;
        }

        public RevisionProperty()
        {
            var settingObjInfo = new UiSettingObjectInfo();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = Resources.MainPropertyStrings.UiSettingPropertyName_Revision,
                ValueType = DataType.NumericV2,

                Required = settingObjInfo.Revision.Required
            };

            // Min and Max come from the shared Revision description, so the property's range
            // follows that entry.
            Min = settingObjInfo.Revision.Min;
            Max = settingObjInfo.Revision.Max;
        }
    }
}
