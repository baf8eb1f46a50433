/*
 * Binds a user's Phone string to a string property. Its required flag and maximum length come from
 * the shared UserObjectInfo Phone rules, and it displays the plain stored text.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.User;

namespace MILEZO.MOB.Data.Users.Property
{
    public class PhoneProperty : BaseTypeStringObjProperty<User>
    {
        public static readonly string METADATA_ID = "phone";

        protected override string InternalValue { get => Obj.Phone; set => Obj.Phone = value; }

        public PhoneProperty() {
            var objInfo = new UserObjectInfo();
            Metadata = new ObjMetadata {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.UserPropertyName_Phone,
                ValueType = DataType.String,
                Required = objInfo.Phone.Required,
            };
            // Bounds run from 0 to the shared Phone MaxLength.
            Min = 0;
            Max = objInfo.Phone.MaxLength;
        }

        public override string GetDisplay() {
            // Null and empty values both display as an empty string, so a missing phone shows
            // nothing rather than a placeholder.
            if (!string.IsNullOrEmpty(Value)) return Value;
            return string.Empty;
        }
    }
}
