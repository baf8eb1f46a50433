/*
 * Exposes a user's id as a hidden Guid property over the string id kept on the user.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Users.Property
{
    public class IdProperty : BaseTypeGuidObjProperty<User>
    {
        public static readonly string METADATA_ID = "id";
        /// <summary>
        /// Reading parses the stored string as a Guid. Writing null stores the text of Guid.Empty
        /// instead of a null id.
        /// </summary>
        protected override Guid? InternalValue { get => Guid.Parse(Obj.Id); set => Obj.Id = (value ?? Guid.Empty).ToString(); }

        public IdProperty() {
            Metadata = new ObjMetadata {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Id,
                ValueType = DataType.Guid,
                Visible = false,
            };
        }
    }
}
