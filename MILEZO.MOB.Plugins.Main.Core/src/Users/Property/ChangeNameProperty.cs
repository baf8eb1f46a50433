/*
 * Presents a user's full name as a node-type profile property labelled with the profile name
 * string. It builds the display from first and last name, with a dash when neither is usable.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Users;
using MILEZO.MOB.Plugins.Main.Core.Resources;

namespace MILEZO.MOB.Plugins.Main.Core.Users.Property
{
    public class ChangeNameProperty : BaseTypeNodeObjProperty<User>
    {
        public static readonly string METADATA_ID = "changename";

        public ChangeNameProperty() : base()
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MainStrings.UserProfile_Name,
                ValueType = DataType.Node,
            };
        }

        public override string GetDisplay()
        {
            // A first name wins even without a last name. For example, FirstName "Ana" with a null
            // LastName yields "Ana " with a trailing space, because a null interpolates as empty.
            if (Obj != null && !string.IsNullOrEmpty(Obj.FirstName))
            {
                return $"{Obj.FirstName} {Obj.LastName}";
            }
            else if (Obj != null && !string.IsNullOrEmpty(Obj.LastName))
            {
                return Obj.LastName;
            }

            return "-";
        }
    }
}
