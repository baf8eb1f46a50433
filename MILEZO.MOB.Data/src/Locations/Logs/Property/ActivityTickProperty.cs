/*
 * Exposes a LocationLog's ActivityTick as a date-time property with metadata id "activitytick".
 * InternalTicksValue passes the raw nullable tick number to and from the log, and the farm time
 * zone helper goes to the base class for the date-time handling.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Locations.Logs.Property
{
    public class ActivityTickProperty : BaseTypeDateTimeObjProperty<LocationLog>
    {
        public static readonly string METADATA_ID = "activitytick";

        protected override long? InternalTicksValue
        {
            get
            {
                return Obj.ActivityTick;
            }
            set
            {
                Obj.ActivityTick = value;
            }
        }

        public ActivityTickProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_ActivityTick,
                ValueType = DataType.DateTime
            };
        }
    }
}
