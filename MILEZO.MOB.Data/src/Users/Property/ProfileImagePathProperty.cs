/*
 * Binds a user's ProfileImagePath string to a plain string property that has only an id, a name
 * and a value type.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.User;
using System;

namespace MILEZO.MOB.Data.Users.Property
{
    public class ProfileImagePathProperty : BaseTypeStringObjProperty<User>
    {
        public static readonly string METADATA_ID = "profileimagepath";

        protected override string InternalValue { get => Obj.ProfileImagePath; set => Obj.ProfileImagePath = value; }

        public ProfileImagePathProperty() {
            // No display name, required flag or length bounds are set for this property.
            Metadata = new ObjMetadata {
                Id = METADATA_ID,
                Name = METADATA_ID,
                ValueType = DataType.String
            };
        }
    }
}
