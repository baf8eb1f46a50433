/*
 * Exposes FromTick, the start of the aggregate's tick range, as a time-typed property. The farm
 * time zone helper is handed to the base class.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using System;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Humidities.Properties
{
    public class FromTickProperty : BaseTypeDateTimeObjProperty<LocationHumidityDailyAggr>
    {
        public static readonly string METADATA_ID = "fromtick";

        /// <summary>
        /// Reads and writes the raw nullable tick count, so a null start stays null.
        /// </summary>
        protected override long? InternalTicksValue
        {
            get => Obj.FromTick;
            set => Obj.FromTick = value;
        }

        public FromTickProperty(FarmTimeZoneHelper farmTimeZoneHelper)
            : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata
            {
                Id = FromTickProperty.METADATA_ID,
                Name = FromTickProperty.METADATA_ID,
                ValueType = DataType.Time
            };
        }
    }
}
