/*
 * Exposes a veterinarian's ContactPerson as an editable string. Required and maximum length are
 * copied from the shared veterinarian object info, the same way as the other text fields.
 */
using MILEZO.MOB.Data.Property;
using System;

namespace MILEZO.MOB.Data.Masterdata.Veterinarians.Property
{
    public class ContactPersonProperty : BaseTypeStringObjProperty<Veterinarian>
    {
        /// <summary>
        /// This id is mixed case, unlike the lowercase ids of the sibling properties. It is used as
        /// both the metadata Id and the Name.
        /// </summary>
        public static readonly string METADATA_ID = "ContactPerson";

        protected override string InternalValue { get => Obj.ContactPerson; set => Obj.ContactPerson = value; }

        public ContactPersonProperty()
        {
            var info = new Shared.Plugins.Main.Veterinarian.VeterinarianObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = Resources.PropertyStrings.VeterinarianPropertyName_ContactPerson,
                ValueType = DataType.String,
                Required = info.ContactPerson.Required,
            };
            Min = 0;
            Max = info.ContactPerson.MaxLength;
        }
    }
}
