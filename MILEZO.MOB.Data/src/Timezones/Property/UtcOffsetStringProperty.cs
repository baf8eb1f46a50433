/*
 * Exposes a timezone's UtcOffsetString text as a string property under "timezone_utcoffsetstring",
 * alongside the numeric UtcOffsetProperty.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Timezones.Property
{
    public class UtcOffsetStringProperty : BaseTypeStringObjProperty<Timezone>
    {
        public static readonly string METADATA_ID = "timezone_utcoffsetstring";

        protected override string InternalValue
        {
            get
            {
                return Obj.UtcOffsetString;
            }
            set
            {
                // Writes only the text; the numeric UtcOffset on the same Timezone is not
                // recalculated, so the two can diverge.
                Obj.UtcOffsetString = value;
            }
        }

        public UtcOffsetStringProperty()
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.TimezonePropertyName_UtcOffsetString,
                ValueType = DataType.String
            };
        }
    }
}
