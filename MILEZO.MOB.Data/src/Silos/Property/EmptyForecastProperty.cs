/*
 * Exposes a silo's EmptyForecast ticks as a read-only, date-only property, with the farm time-zone
 * helper passed to the base class.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Silos.Property
{
    public class EmptyForecastProperty : BaseTypeDateTimeObjProperty<Silo>
    {
        protected override long? InternalTicksValue
        {
            get => Obj.EmptyForecast;
            set => Obj.EmptyForecast = value;
        }

        public static readonly string METADATA_ID = "emptyforecast";

        public EmptyForecastProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = SiloMngtPropertyStrings.SiloPropertyName_EmptyForecast,
                ReadOnly = true,
                ValueType = DataType.Date
            };
            // The bounds span every tick count a DateTime can hold, from 0 up to
            // DateTime.MaxValue.Ticks, so any stored forecast that converts to a DateTime lies
            // within them.
            Min = DateTime.MinValue.Ticks;
            Max = DateTime.MaxValue.Ticks;
        }
    }
}
