/*
 * Wraps one FarmFullLog for display or editing, together with a tick property bound to it.
 * Assigning ActivityLog rebinds that property to the new log and re-initializes it.
 */
using MILEZO.MOB.Data.Farms.Logs;
using MILEZO.MOB.Data.Farms.Logs.Property;
using MILEZO.MOB.Data.Helper;
using System.Runtime.Serialization;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.Core.ResourcesData.ActivityLogs
{
    public class ActivityLogRecordData
    {
        private FarmFullLog mActivityLog;
        public bool IsEditable { get; set; }

        public FarmFullLog ActivityLog
        {
            get { return mActivityLog; }
            set
            {
                mActivityLog = value;
                ActivityRecordDateProperty.Obj = mActivityLog;
                ActivityRecordDateProperty.Initialize();
            }
        }

        [IgnoreDataMember]
        public ActivityTickProperty ActivityRecordDateProperty { get; set; }

        public ActivityLogRecordData(FarmTimeZoneHelper farmTimeZoneHelper)
        {
            // Must run before ActivityLog is assigned, because the ActivityLog setter uses
            // ActivityRecordDateProperty.
            ActivityRecordDateProperty = new ActivityTickProperty(farmTimeZoneHelper);
            IsEditable = true;
            ActivityLog = new FarmFullLog();
        }
    }
}
