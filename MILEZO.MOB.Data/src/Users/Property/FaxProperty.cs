/*
 * Binds a user's Fax string to a string property bounded by the shared UserObjectInfo Fax rules.
 * It shows the stored text as it is.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.User;

namespace MILEZO.MOB.Data.Users.Property
{
    public class FaxProperty : BaseTypeStringObjProperty<User>
    {
        public static readonly string METADATA_ID = "fax";

        protected override string InternalValue { get => Obj.Fax; set => Obj.Fax = value; }

        public FaxProperty() {
            var objInfo = new UserObjectInfo();
            Metadata = new ObjMetadata {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.UserPropertyName_Fax,
                ValueType = DataType.String,
                Required = objInfo.Fax.Required,
            };
            // Bounds run from 0 to the shared Fax MaxLength, so an empty fax is within range.
            Min = 0;
            Max = objInfo.Fax.MaxLength;
        }

        public override string GetDisplay() {
            // Display is the raw value, and a null value becomes an empty string, so a missing fax
            // shows no placeholder text.
            if (!string.IsNullOrEmpty(Value)) return Value;
            return string.Empty;
        }
    }
}
