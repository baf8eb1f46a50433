/*
 * Date-time property over a row's FromTick. The tick value is stored unchanged, and the farm time
 * zone helper is passed to the base class.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Weights.Properties
{
    public class FromTickProperty : BaseTypeDateTimeObjProperty<LocationWeightDailyAggr>
    {
        public static readonly string METADATA_ID = "fromtick";

        protected override long? InternalTicksValue
        {
            get => Obj.FromTick;
            set
            {
                Obj.FromTick = value;
            }
        }


        public FromTickProperty(FarmTimeZoneHelper farmTimeZoneHelper)
               : base(farmTimeZoneHelper)
        {
            // No display name or category is set, unlike the humidity record time property.
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                ValueType = DataType.Time,
            };
        }
    }
}
