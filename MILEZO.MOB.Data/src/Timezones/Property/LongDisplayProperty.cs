/*
 * Exposes a timezone's LongDisplay text as a string property under "timezone_longdisplay".
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Timezones.Property
{
    public class LongDisplayProperty : BaseTypeStringObjProperty<Timezone>
    {
        public static readonly string METADATA_ID = "timezone_longdisplay";

        protected override string InternalValue
        {
            get
            {
                return Obj.LongDisplay;
            }
            // The setter discards assigned values: the property can be read, but writing through
            // it leaves the Timezone unchanged.
            set
            {
            }
        }

        public LongDisplayProperty()
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.TimezonePropertyName_LongDisplay,
                ValueType = DataType.String
            };
        }
    }
}
