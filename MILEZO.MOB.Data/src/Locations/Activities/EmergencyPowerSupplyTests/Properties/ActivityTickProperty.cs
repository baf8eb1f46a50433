/*
 * Date field of an emergency power supply test. It stores the value as ticks in ActivityTick and
 * uses the farm time-zone helper given to the base class. Its required flag comes from the shared
 * object info.
 */
using System;
using MOB.Common.Data.Helper;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Location;

namespace MILEZO.MOB.Data.Locations.Activities.EmergencyPowerSupplyTests.Properties
{
    public class ActivityTickProperty : BaseTypeDateTimeObjProperty<LocationEmergencyPowerSupplyTest>
    {
        public static readonly string METADATA_ID = "activitytick";

        protected override long? InternalTicksValue
        {
            get => Obj.ActivityTick;
            set => Obj.ActivityTick = value;
        }

        public ActivityTickProperty(FarmTimeZoneHelper farmTimeZoneHelper)
            : base(farmTimeZoneHelper)
        {
            var info = new EmergencyPowerSupplyTestObjectInfo();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Date,
                ValueType = DataType.DateTime,
                Required = info.ActivityTick.Required,
            };
            // The upper bound is the end of today in the property's time zone, computed once when
            // the property is built.
            TzMax = DateTimeHelper.EndOfToday(TzInfo);
        }
    }
}
