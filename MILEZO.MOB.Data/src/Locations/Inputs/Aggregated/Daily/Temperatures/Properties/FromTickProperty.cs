/*
 * Exposes FromTick as a time property in the "time" category, with localized display category and
 * name taken from ProductionsPropertyStrings. It passes the farm time zone helper to its base
 * class.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Temperatures.Properties
{
    public class FromTickProperty : BaseTypeDateTimeObjProperty<LocationTemperatureDailyAggr>
    {
        public static readonly string METADATA_ID = "fromtick";

        protected override long? InternalTicksValue
        {
            get => Obj.FromTick;
            set => Obj.FromTick = value;
        }

        public FromTickProperty(FarmTimeZoneHelper farmTimeZoneHelper)
            : base(farmTimeZoneHelper)
        {
            // DisplayName is the same RecordTime string that ToTickProperty uses, so the two
            // properties are told apart by Id and Name, not by label.
            Metadata = new ObjMetadata
            {
                Category = "time",
                Id = FromTickProperty.METADATA_ID,
                Name = FromTickProperty.METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.DailyInputPropertyCategory_Time,
                DisplayName = ProductionsPropertyStrings.DailyInputPropertyName_RecordTime,
                ValueType = DataType.Time
            };
        }
    }
}
