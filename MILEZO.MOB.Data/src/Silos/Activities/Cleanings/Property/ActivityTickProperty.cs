/*
 * Binds a silo cleaning's ActivityTick ticks to a date-time property labelled as the date. Its
 * Required flag comes from SiloCleaningObjectInfo, and its upper limit is the end of today in
 * TzInfo.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MOB.Common.Data.Helper;
using System;

namespace MILEZO.MOB.Data.Silos.Activities.Cleanings.Property
{
    public class ActivityTickProperty : BaseTypeDateTimeObjProperty<SiloCleaning>
    {
        public static readonly string METADATA_ID = "activitytick";

        protected override long? InternalTicksValue
        {
            get { return Obj.ActivityTick; }

            set { Obj.ActivityTick = value; }
        }

        public ActivityTickProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            var silociObj = new MILEZO.Shared.Plugins.Main.Silo.SiloCleaningObjectInfo();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = Resources.DataStrings.PropertyName_Date,
                ValueType = DataType.DateTime,
                Required = silociObj.ActivityTick.Required
            };

            // Computed once here from TzInfo and not refreshed, so a property kept past midnight
            // still uses the earlier day's end.
            TzMax = DateTimeHelper.EndOfToday(TzInfo);
        }
    }
}
