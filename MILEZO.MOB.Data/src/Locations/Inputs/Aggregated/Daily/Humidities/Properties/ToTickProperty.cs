/*
 * Exposes ToTick, the end of the aggregate's tick range, as a time-typed property and passes the
 * farm time zone helper to its base class.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using System;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Humidities.Properties
{
    public class ToTickProperty : BaseTypeDateTimeObjProperty<LocationHumidityDailyAggr>
    {
        public static readonly string METADATA_ID = "totick";

        /// <summary>
        /// Raw nullable ticks pass through unchanged in both directions.
        /// </summary>
        protected override long? InternalTicksValue
        {
            get => Obj.ToTick;
            set => Obj.ToTick = value;
        }

        public ToTickProperty(FarmTimeZoneHelper farmTimeZoneHelper)
            : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata
            {
                Id = ToTickProperty.METADATA_ID,
                Name = ToTickProperty.METADATA_ID,
                ValueType = DataType.Time
            };
        }
    }
}
