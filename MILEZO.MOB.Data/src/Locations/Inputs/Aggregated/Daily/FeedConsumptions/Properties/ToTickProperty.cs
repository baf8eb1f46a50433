/*
 * Exposes a feed-consumption aggregate's ToTick as a time-typed object property with id "totick".
 * The base date-time property reads and writes it through InternalTicksValue and is given the farm
 * time-zone helper.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using System;
namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.FeedConsumptions.Properties
{
    public class ToTickProperty : BaseTypeDateTimeObjProperty<LocationFeedConsumptionDailyAggr>
    {
        public static readonly string METADATA_ID = "totick";

        protected override long? InternalTicksValue { get => Obj.ToTick; set => Obj.ToTick = value; }

        public ToTickProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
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
