/*
 * Exposes a timezone's Display text as a string property under "timezone_display", reading and
 * writing the wrapped Timezone's field directly.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Timezones.Property
{
    public class DisplayProperty : BaseTypeStringObjProperty<Timezone>
    {
        public static readonly string METADATA_ID = "timezone_display";

        protected override string InternalValue
        {
            get
            {
                // Obj must be set before the value is read or written, since both accessors
                // dereference it.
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
                DisplayName = PropertyStrings.TimezonePropertyName_Display,
                ValueType = DataType.String                
            };
        }
    }
}
