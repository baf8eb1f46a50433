/*
 * Exposes a veterinarian's Fax number as an editable string. Whether it is required and its
 * maximum length are taken from the shared veterinarian object info rather than set locally.
 */
using MILEZO.MOB.Data.Property;
using System;

namespace MILEZO.MOB.Data.Masterdata.Veterinarians.Property
{
    public class FaxProperty : BaseTypeStringObjProperty<Veterinarian>
    {
        public static readonly string METADATA_ID = "fax";

        protected override string InternalValue { get => Obj.Fax; set => Obj.Fax = value; }

        public FaxProperty()
        {
            var info = new Shared.Plugins.Main.Veterinarian.VeterinarianObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = Resources.PropertyStrings.VeterinarianPropertyName_Fax,
                ValueType = DataType.String,
                Required = info.Fax.Required,
            };
            Min = 0;
            // The upper length bound comes from the shared definition, so a change there changes
            // this limit as well.
            Max = info.Fax.MaxLength;
        }
    }
}
