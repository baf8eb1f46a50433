/*
 * Exposes an assessment's HatchTick as a date property stored as ticks and converted through the
 * farm time zone helper.
 */
using System;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Assessment.Web.Answer;

namespace MILEZO.MOB.Data.Assessments.Properties
{
    public class HatchTickProperty : BaseTypeDateTimeObjProperty<Assessment>
    {
        public static readonly string METADATA_ID = "hatchtick";

        protected override long? InternalTicksValue
        {
            get { return Obj.HatchTick; }
            set { Obj.HatchTick = value; }
        }

        public HatchTickProperty(FarmTimeZoneHelper farmTimeZoneHelper) 
            : base(farmTimeZoneHelper)
        {
            AssessmentObjectInfo metaData = new AssessmentObjectInfo();
            // Unlike ActivityTickProperty, this class sets no TzMax, so the hatch date gets no
            // upper bound here. Required comes from AssessmentObjectInfo.
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                ValueType = DataType.Date,
                DisplayName = PropertyStrings.AssessmentPropertyName_HatchDate,
                Required = metaData.HatchTick.Required,
            };
        }
    }
}
