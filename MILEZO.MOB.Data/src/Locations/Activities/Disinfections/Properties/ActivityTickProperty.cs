/*
 * Exposes a disinfection's ActivityTick as a date-time property. Reads and writes go straight to
 * the model's nullable ticks, and time-zone handling comes from the base class with the farm
 * helper. The Required flag comes from the shared disinfection object info.
 */
using System;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Location;
using MOB.Common.Data.Helper;

namespace MILEZO.MOB.Data.Locations.Activities.Disinfections.Properties
{
    public class ActivityTickProperty : BaseTypeDateTimeObjProperty<LocationDisinfection>
    {
        public static readonly string METADATA_ID = "activitytick";

        protected override long? InternalTicksValue
        {
            get => Obj.ActivityTick;
            set => Obj.ActivityTick = value;
        }

        public ActivityTickProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            var objectInfo = new LocationDisinfectionObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Date,
                ValueType = DataType.DateTime,
                Required = objectInfo.ActivityTick.Required
            };
            
            // The upper bound is the end of today in TzInfo and is computed once at construction,
            // so an instance kept past midnight keeps the earlier limit.
            TzMax = DateTimeHelper.EndOfToday(TzInfo);
        }
    }
}
