/*
 * Exposes a veterinarian's Street as an editable string. The required flag and maximum length come
 * from the shared veterinarian object info at construction time.
 */
using MILEZO.MOB.Data.Property;
using System;

namespace MILEZO.MOB.Data.Masterdata.Veterinarians.Property
{
    public class StreetProperty : BaseTypeStringObjProperty<Veterinarian>
    {
        public static readonly string METADATA_ID = "street";

        protected override string InternalValue { get => Obj.Street; set => Obj.Street = value; }

        public StreetProperty()
        {
            var info = new Shared.Plugins.Main.Veterinarian.VeterinarianObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = Resources.PropertyStrings.VeterinarianPropertyName_Street,
                ValueType = DataType.String,
                Required = info.Street.Required,
            };
            // The length range is 0 up to the shared maximum, so emptiness is governed only by
            // Required.
            Min = 0;
            Max = info.Street.MaxLength;
        }
    }
}
