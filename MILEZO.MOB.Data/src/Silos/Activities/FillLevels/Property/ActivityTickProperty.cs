/*
 * Exposes a fill level's ActivityTick as a date-time property labelled with the date string,
 * reading and writing the stored ticks directly. Its required flag comes from
 * SiloFillLevelObjectInfo, and an upper cap is set through the farm time-zone helper.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.Silo;
using MOB.Common.Data.Helper;
using System;

namespace MILEZO.MOB.Data.Silos.Activities.FillLevels.Property
{
    public class ActivityTickProperty : BaseTypeDateTimeObjProperty<SiloFillLevel>
    {
        public static readonly string METADATA_ID = "activitytick";

        protected override long? InternalTicksValue
        {
            get { return Obj.ActivityTick; }
            set { Obj.ActivityTick = value; }
        }

        public ActivityTickProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            var objInfo = new SiloFillLevelObjectInfo();

            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = Property.ActivityTickProperty.METADATA_ID,
                DisplayName = Resources.DataStrings.PropertyName_Date,
                Required = objInfo.ActivityTick.Required,
                ValueType = DataType.DateTime,
            };
            // The cap is computed once, when the property is constructed. It therefore stays at
            // the end of that day in the base's TzInfo zone even if the instance outlives that
            // day.
            TzMax = DateTimeHelper.EndOfToday(TzInfo);
        }
    }
}
