/*
 * Exposes a UiSetting's ObjectId as a hidden, nullable GUID property. The parsing helpers convert
 * in both directions, and the required flag comes from UiSettingObjectInfo. No length or range
 * limit is set here.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.Setting;
using System;

namespace MILEZO.MOB.Data.Settings.Property
{
    //Object Id
    public class ObjectIdProperty : BaseTypeGuidObjProperty<UiSetting>
    {
        public static readonly string METADATA_ID = "objectid";

        protected override Guid? InternalValue
        {
            // Unlike IdProperty, this reads through the nullable helper instead of Guid.Parse.
            get => DataParsingHelper.StringToNullableGuid(Obj.ObjectId);
            set => Obj.ObjectId = DataParsingHelper.NullableGuidToString(value);
        }

        public ObjectIdProperty()
        {
            var settingObjInfo = new UiSettingObjectInfo();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = Resources.MainPropertyStrings.UiSettingPropertyName_ObjectId,
                ValueType = DataType.Guid,
                Visible = false,

                Required = settingObjInfo.ObjectId.Required
            };
        }
    }
}
