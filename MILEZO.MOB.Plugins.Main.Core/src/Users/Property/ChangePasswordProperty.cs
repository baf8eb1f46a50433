/*
 * Presents the password as a node-type profile property labelled with the password string. The row
 * shows a fixed mask rather than any user data.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Users;
using MILEZO.MOB.Plugins.Main.Core.Resources;

namespace MILEZO.MOB.Plugins.Main.Core.Users.Property
{
    public class ChangePasswordProperty : BaseTypeNodeObjProperty<User>
    {
        public static readonly string METADATA_ID = "changepassword";

        public ChangePasswordProperty() : base()
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MainStrings.UserProfile_Password,
                ValueType = DataType.Node,
            };
        }

        public override string GetDisplay()
        {
            // The mask is the same whether or not a user is attached, so the row never reflects
            // the real password or its length.
            return "••••••••";
        }
    }
}
