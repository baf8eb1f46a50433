/*
 * Presents a user's email as a node-type profile property labelled with the email property name.
 * The row shows a dash only when no user is attached.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Users;

namespace MILEZO.MOB.Plugins.Main.Core.Users.Property
{
    public class ChangeEmailProperty : BaseTypeNodeObjProperty<User>
    {
        public static readonly string METADATA_ID = "changeemail";

        public ChangeEmailProperty() : base()
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.UserPropertyName_Email,
                ValueType = DataType.Node,
            };
        }

        public override string GetDisplay()
        {
            if (Obj is null)
            {
                return "-";
            }
            // The email is returned as stored. Unlike the phone and name rows, a null or empty
            // value is not replaced by a dash here.
            return Obj.Email;
        }
    }
}
