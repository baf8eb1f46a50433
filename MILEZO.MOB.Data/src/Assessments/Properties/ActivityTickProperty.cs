/*
 * Exposes an assessment's ActivityTick as a date property stored as ticks and converted with the
 * farm time zone helper. Its Required flag comes from the shared AssessmentObjectInfo definition.
 */
using System;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Assessment.Web.Answer;
using MOB.Common.Data.Helper;

namespace MILEZO.MOB.Data.Assessments.Properties
{
    public class ActivityTickProperty : BaseTypeDateTimeObjProperty<Assessment>
    {
        public static readonly string METADATA_ID = "activitytick";

        protected override long? InternalTicksValue
        {
            get { return Obj.ActivityTick; }
            set { Obj.ActivityTick = value; }
        }

        public ActivityTickProperty(FarmTimeZoneHelper farmTimeZoneHelper) 
            : base(farmTimeZoneHelper)
        {
            AssessmentObjectInfo metaData = new AssessmentObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Date,
                ValueType = DataType.Date,
                Required = metaData.ActivityTick.Required,
            };

            // Sets the latest allowed date to the end of today in the property's time zone. The
            // value is computed once, when the property is created, not at each check.
            TzMax = DateTimeHelper.EndOfToday(TzInfo);
        }
    }
}
