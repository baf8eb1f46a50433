/*
 * Binds a user's Email string to a string property. Its required flag and maximum length come from
 * the shared UserObjectInfo rules for Email.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.User;

namespace MILEZO.MOB.Data.Users.Property
{
    public class EmailProperty : BaseTypeStringObjProperty<User>
    {
        public static readonly string METADATA_ID = "email";

        protected override string InternalValue { get => Obj.Email; set => Obj.Email = value; }

        public EmailProperty() {
            var objInfo = new UserObjectInfo();
            Metadata = new ObjMetadata {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.UserPropertyName_Email,
                ValueType = DataType.String,
                Required = objInfo.Email.Required,
            };
            // The length bounds are set after Metadata: 0 as the lower bound and the shared Email
            // MaxLength as the upper.
            Min = 0;
            Max = objInfo.Email.MaxLength;
        }
    }
}
