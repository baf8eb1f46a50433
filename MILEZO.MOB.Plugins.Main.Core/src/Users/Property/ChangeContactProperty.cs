/*
 * Presents a user's phone number as a node-type profile property labelled with the contact string.
 * The row shows the phone when one is set, and a dash otherwise.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Users;
using MILEZO.MOB.Plugins.Main.Core.Resources;

namespace MILEZO.MOB.Plugins.Main.Core.Users.Property
{
    public class ChangeContactProperty : BaseTypeNodeObjProperty<User>
    {
        public static readonly string METADATA_ID = "changecontact";

        public ChangeContactProperty() : base()
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MainStrings.UserProfile_Contact,
                ValueType = DataType.Node,
            };
        }

        public override string GetDisplay()
        {
            // Both a missing user and a null or empty phone fall through to the dash. So the row
            // never shows blank text.
            if (Obj != null && !string.IsNullOrEmpty(Obj.Phone))
            {
                return Obj.Phone;
            }

            return "-";
        }
    }
}
