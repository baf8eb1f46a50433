/*
 * Exposes a UiSetting's string Id as a hidden GUID property.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.Setting;
using System;

namespace MILEZO.MOB.Data.Settings.Property
{
    //Id
    public class IdProperty : BaseTypeGuidObjProperty<UiSetting>
    {
        public static readonly string METADATA_ID = "id";

        protected override Guid? InternalValue
        {
            // Guid.Parse throws when Obj.Id is null or not a valid GUID string, so reading needs a
            // well-formed id.
            get => Guid.Parse(Obj.Id);
            // Setting null stores the all-zero GUID string rather than clearing the id.
            set => Obj.Id = (value ?? Guid.Empty).ToString();
        }

        public IdProperty()
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = Resources.DataStrings.PropertyName_Id,
                ValueType = DataType.Guid,
                Visible = false
            };
        }
    }
}
