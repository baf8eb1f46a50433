/*
 * Date-time property over a humidity reading's ActivityTick, the field that
 * LocationHumidityManager filters and sorts by. It places the value under the time category with
 * localized display strings and takes its Required flag from the shared HumidityObjectInfo
 * metadata. It passes the farm time zone helper to the base class, and ticks are stored unchanged.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Core.Units;
using MILEZO.Shared.Plugins.Main.Location;

using System;

namespace MILEZO.MOB.Data.Locations.Inputs.Raw.Humidities.Properties
{
    public class ActivityTickProperty : BaseTypeDateTimeObjProperty<LocationHumidity>
    {
        public static readonly string METADATA_ID = "activitytick";

        protected override long? InternalTicksValue
        {
            get => Obj.ActivityTick;
            set
            {
                Obj.ActivityTick = value;
            }
        }


        public ActivityTickProperty(FarmTimeZoneHelper farmTimeZoneHelper)
               : base(farmTimeZoneHelper)
        {
            var metadata = new HumidityObjectInfo();
            Metadata = new ObjMetadata
            {
                Category = "time",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.DailyInputPropertyCategory_Time,
                DisplayName = ProductionsPropertyStrings.DailyInputPropertyName_RecordTime,
                ValueType = DataType.Time,
                Required = metadata.ActivityTick.Required,
            };
        }
    }
}
