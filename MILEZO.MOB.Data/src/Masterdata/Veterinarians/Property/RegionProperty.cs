/*
 * Exposes a veterinarian's Region as an editable string. Its required flag and maximum length are
 * taken from the shared veterinarian object info when the property is built.
 */
using MILEZO.MOB.Data.Property;
using System;

namespace MILEZO.MOB.Data.Masterdata.Veterinarians.Property
{
    public class RegionProperty : BaseTypeStringObjProperty<Veterinarian>
    {
        public static readonly string METADATA_ID = "region";

        protected override string InternalValue { get => Obj.Region; set => Obj.Region = value; }

        public RegionProperty()
        {
            var info = new Shared.Plugins.Main.Veterinarian.VeterinarianObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = Resources.PropertyStrings.VeterinarianPropertyName_Region,
                ValueType = DataType.String,
                Required = info.Region.Required,
            };
            // The minimum of 0 lets the region stay empty unless the shared definition marks it
            // required.
            Min = 0;
            Max = info.Region.MaxLength;
        }
    }
}
