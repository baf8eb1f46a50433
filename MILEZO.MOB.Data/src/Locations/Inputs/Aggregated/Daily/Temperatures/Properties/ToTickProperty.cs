/*
 * Exposes ToTick as a time property in the "time" category with localized display strings, and
 * passes the farm time zone helper to its base class.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Temperatures.Properties
{
    public class ToTickProperty : BaseTypeDateTimeObjProperty<LocationTemperatureDailyAggr>
    {
        public static readonly string METADATA_ID = "totick";

        protected override long? InternalTicksValue
        {
            get => Obj.ToTick;
            set => Obj.ToTick = value;
        }

        public ToTickProperty(FarmTimeZoneHelper farmTimeZoneHelper)
            : base(farmTimeZoneHelper)
        {
            // The display name matches FromTickProperty's, so only Id and Name mark this as the
            // end of the range.
            Metadata = new ObjMetadata
            {
                Category = "time",
                Id = ToTickProperty.METADATA_ID,
                Name = ToTickProperty.METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.DailyInputPropertyCategory_Time,
                DisplayName = ProductionsPropertyStrings.DailyInputPropertyName_RecordTime,
                ValueType = DataType.Time
            };
        }
    }
}
