/*
 * Exposes FromTick, the start of the water consumption aggregate's tick range, as a time-typed
 * property and hands the farm time zone helper to its base class.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using System;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.WaterConsumptions.Properties
{
    public class FromTickProperty : BaseTypeDateTimeObjProperty<LocationWaterConsumptionDailyAggr>
    {
        public static readonly string METADATA_ID = "fromtick";

        /// <summary>
        /// Nullable ticks pass through untouched, so a missing start remains null.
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
