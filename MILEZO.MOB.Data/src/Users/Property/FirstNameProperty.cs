/*
 * Binds a user's FirstName string to a string property. Its required flag and maximum length come
 * from the shared UserObjectInfo FirstName rules, and it displays the plain stored text.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.User;

namespace MILEZO.MOB.Data.Users.Property
{
    public class FirstNameProperty : BaseTypeStringObjProperty<User>
    {
        public static readonly string METADATA_ID = "firstname";

        protected override string InternalValue { get => Obj.FirstName; set => Obj.FirstName = value; }

        public FirstNameProperty() {
            var objInfo = new UserObjectInfo();
            Metadata = new ObjMetadata {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.UserPropertyName_FirstName,
                ValueType = DataType.String,
                Required = objInfo.FirstName.Required,
            };
            // Bounds run from 0 to the shared FirstName MaxLength.
            Min = 0;
            Max = objInfo.FirstName.MaxLength;
        }

        public override string GetDisplay() {
            // Null and empty values both display as an empty string, so an unnamed user shows
            // nothing rather than a placeholder.
            if (!string.IsNullOrEmpty(Value)) return Value;
            return string.Empty;
        }
    }
}
