/*
 * Binds a user's LastName string to a string property. Its required flag and maximum length come
 * from the shared UserObjectInfo LastName rules, and it displays the plain stored text.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.User;
using System;

namespace MILEZO.MOB.Data.Users.Property
{
    public class LastNameProperty : BaseTypeStringObjProperty<User>
    {
        public static readonly string METADATA_ID = "lastname";

        protected override string InternalValue { get => Obj.LastName; set => Obj.LastName = value; }

        public LastNameProperty() {
            var objInfo = new UserObjectInfo();
            Metadata = new ObjMetadata {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.UserPropertyName_LastName,
                ValueType = DataType.String,
                Required = objInfo.LastName.Required,
            };
            // Bounds run from 0 to the shared LastName MaxLength.
            Min = 0;
            Max = objInfo.LastName.MaxLength;
        }

        public override string GetDisplay() {
            // Null and empty values both display as an empty string, so a missing last name shows
            // nothing rather than a placeholder.
            if (!string.IsNullOrEmpty(Value)) return Value;
            return string.Empty;
        }
    }
}
