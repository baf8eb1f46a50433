/*
 * Date-time property over a row's ToTick, mirroring FromTickProperty: ticks are stored unchanged
 * and the farm time zone helper is passed to the base class. The two appear together in the weight
 * manager's property list as the end and start of the window.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Weights.Properties
{
    public class ToTickProperty : BaseTypeDateTimeObjProperty<LocationWeightDailyAggr>
    {
        public static readonly string METADATA_ID = "totick";

        protected override long? InternalTicksValue
        {
            get => Obj.ToTick;
            set
            {
                Obj.ToTick = value;
            }
        }


        public ToTickProperty(FarmTimeZoneHelper farmTimeZoneHelper)
               : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                ValueType = DataType.Time,
            };
        }
    }
}
