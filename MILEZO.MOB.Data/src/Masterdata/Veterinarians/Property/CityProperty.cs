/*
 * Exposes a veterinarian's City as an editable string property. Its required flag and maximum
 * length are read from the shared veterinarian object info, so local limits follow that shared
 * definition.
 */
using MILEZO.MOB.Data.Property;
using System;

namespace MILEZO.MOB.Data.Masterdata.Veterinarians.Property
{
    public class CityProperty : BaseTypeStringObjProperty<Veterinarian>
    {
        public static readonly string METADATA_ID = "city";

        protected override string InternalValue { get => Obj.City; set => Obj.City = value; }

        public CityProperty()
        {
            var info = new Shared.Plugins.Main.Veterinarian.VeterinarianObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = Resources.PropertyStrings.VeterinarianPropertyName_City,
                ValueType = DataType.String,
                Required = info.City.Required,
            };
            // A minimum of 0 allows an empty string. Whether the field may be left empty is
            // decided only by Required.
            Min = 0;
            Max = info.City.MaxLength;
        }
    }
}
