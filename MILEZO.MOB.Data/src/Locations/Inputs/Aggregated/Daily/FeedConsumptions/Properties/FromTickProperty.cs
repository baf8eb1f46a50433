/*
 * Exposes a feed-consumption aggregate's FromTick as a time-typed object property with id
 * "fromtick". The base date-time property reads and writes it through InternalTicksValue and is
 * given the farm time-zone helper.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using System;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.FeedConsumptions.Properties
{
    public class FromTickProperty : BaseTypeDateTimeObjProperty<LocationFeedConsumptionDailyAggr>
    {
        public static readonly string METADATA_ID = "fromtick";

        protected override long? InternalTicksValue { get => Obj.FromTick; set => Obj.FromTick = value; }

        public FromTickProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                ValueType = DataType.Time
            };
        }
    }
}
