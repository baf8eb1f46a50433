/*
 * Exposes a veterinarian's Name as an editable string. Its required flag and maximum length both
 * come from the shared veterinarian object info, so the local rule follows that definition.
 */
using MILEZO.MOB.Data.Property;
using System;

namespace MILEZO.MOB.Data.Masterdata.Veterinarians.Property
{
    public class NameProperty : BaseTypeStringObjProperty<Veterinarian>
    {
        public static readonly string METADATA_ID = "name";

        protected override string InternalValue { get => Obj.Name; set => Obj.Name = value; }

        public NameProperty()
        {
            var info = new Shared.Plugins.Main.Veterinarian.VeterinarianObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = Resources.PropertyStrings.VeterinarianPropertyName_Name,
                ValueType = DataType.String,
                Required = info.Name.Required,
            };
            // A minimum length of 0 means an empty name is rejected only if Required is set.
            Min = 0;
            Max = info.Name.MaxLength;
        }
    }
}
