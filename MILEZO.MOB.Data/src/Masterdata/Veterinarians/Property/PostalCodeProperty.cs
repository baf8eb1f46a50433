/*
 * Exposes a veterinarian's PostalCode as free text, with no format check of its own. Required and
 * maximum length are read from the shared veterinarian object info.
 */
using MILEZO.MOB.Data.Property;
using System;

namespace MILEZO.MOB.Data.Masterdata.Veterinarians.Property
{
    public class PostalCodeProperty : BaseTypeStringObjProperty<Veterinarian>
    {
        public static readonly string METADATA_ID = "postalcode";

        protected override string InternalValue { get => Obj.PostalCode; set => Obj.PostalCode = value; }

        public PostalCodeProperty()
        {
            var info = new Shared.Plugins.Main.Veterinarian.VeterinarianObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = Resources.PropertyStrings.VeterinarianPropertyName_PostalCode,
                ValueType = DataType.String,
                Required = info.PostalCode.Required,
            };
            // Any string within the length range is accepted, from empty up to the shared maximum.
            Min = 0;
            Max = info.PostalCode.MaxLength;
        }
    }
}
