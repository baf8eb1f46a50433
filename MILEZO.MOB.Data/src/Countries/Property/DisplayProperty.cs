/*
 * Exposes a Country's display text as a string property, reading and writing it unchanged, with no
 * length or required limits set.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Countries.Property
{
    public class DisplayProperty : BaseTypeStringObjProperty<Country>
    {
        /// <summary>
        /// Used as both the metadata Id and the Name.
        /// </summary>
        public static readonly string METADATA_ID = "country_display";

        protected override string InternalValue
        {
            get
            {
                return Obj.Display;
            }
            set
            {
                Obj.Display = value;
            }
        }

        public DisplayProperty()
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.CountryPropertyName_Display,
                ValueType = DataType.String
            };
        }
    }
}
