/*
 * Exposes a timezone's UTC offset as a whole number of minutes under "timezone_utcoffset", bounded
 * by the full Int32 range.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Data.Timezones.Property
{
    public class UtcOffsetProperty : BaseTypeNumericObjProperty<Timezone>
    {
        public static readonly string METADATA_ID = "timezone_utcoffset";

        protected override decimal? InternalValue
        {
            get
            {
                return Obj.UtcOffset;
            }
            set
            {
                // Convert.ToInt32 stores null as 0 and rounds fractions to the nearest integer
                // with ties to even, so 30.5 becomes 30 and 31.5 becomes 32.
                Obj.UtcOffset = Convert.ToInt32(value);
            }
        }

        public UtcOffsetProperty()
        {
            int minOff = int.MinValue;
            int maxOff = int.MaxValue;
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.TimezonePropertyName_UtcOffset, 
                Precision = 0,
                Unit = new Minute(),
                ValueType = DataType.Numeric
            };
            Min = minOff;
            Max = maxOff;
        }
    }
}
