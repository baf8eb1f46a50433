/*
 * Exposes a veterinarian's Phone number as an editable string. The required flag and maximum
 * length are copied from the shared veterinarian object info, not fixed in this class.
 */
using MILEZO.MOB.Data.Property;
using System;

namespace MILEZO.MOB.Data.Masterdata.Veterinarians.Property
{
    public class PhoneProperty : BaseTypeStringObjProperty<Veterinarian>
    {
        public static readonly string METADATA_ID = "phone";

        protected override string InternalValue { get => Obj.Phone; set => Obj.Phone = value; }

        public PhoneProperty()
        {
            var info = new Shared.Plugins.Main.Veterinarian.VeterinarianObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = Resources.PropertyStrings.VeterinarianPropertyName_Phone,
                ValueType = DataType.String,
                Required = info.Phone.Required,
            };
            // No minimum length is enforced here; the upper bound follows the shared definition.
            Min = 0;
            Max = info.Phone.MaxLength;
        }
    }
}
