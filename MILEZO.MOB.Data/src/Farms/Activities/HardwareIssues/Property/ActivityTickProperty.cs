/*
 * Exposes FarmHardwareIssue.ActivityTick as the issue's date-time field, with its required flag
 * taken from HardwareIssueObjectInfo and an upper bound at the end of today.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Farm;
using MOB.Common.Data.Helper;

namespace MILEZO.MOB.Data.Farms.Activities.HardwareIssues.Property
{
    public class ActivityTickProperty: BaseTypeDateTimeObjProperty<FarmHardwareIssue>
    {
        public static readonly string METADATA_ID = "activitytick";

        protected override long? InternalTicksValue
        {
            get => Obj.ActivityTick;
            set => Obj.ActivityTick = value;
        }

        public ActivityTickProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            var info = new HardwareIssueObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Date,
                ValueType = DataType.DateTime,
                Required = info.ActivityTick.Required
            };
            // The bound is computed once from TzInfo when the property is built, so an instance
            // kept past midnight still holds the previous day's end.
            TzMax = DateTimeHelper.EndOfToday(TzInfo);
        }
    }
}
