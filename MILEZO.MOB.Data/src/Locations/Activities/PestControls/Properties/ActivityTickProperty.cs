/*
 * Date field of a pest control record. It is held as ticks in ActivityTick and converted through
 * the farm time-zone helper passed to the base class; the metadata and its required flag come from
 * the pest control object info.
 */
using System;
using MOB.Common.Data.Helper;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Location;

namespace MILEZO.MOB.Data.Locations.Activities.PestControls.Properties
{
    public class ActivityTickProperty : BaseTypeDateTimeObjProperty<LocationPestControl>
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
            var info = new LocationPestControlObjectInfo();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Date,
                ValueType = DataType.DateTime,
                Required = info.ActivityTick.Required,
            };
            // Caps the date at the end of today in the property's time zone, as of the moment the
            // property is constructed.
            TzMax = DateTimeHelper.EndOfToday(TzInfo);
        }
    }
}
