using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Assessment.Web.Answer;

namespace MILEZO.MOB.Data.Assessments.Properties
{
    /// <summary>
    /// Number of birds sampled, edited as a decimal and stored as an int.
    /// </summary>
    public class SampleCountProperty : BaseTypeNumericObjProperty<Assessment>
    {
        public static readonly string METADATA_ID = "samplecount";

        protected override decimal? InternalValue
        {
            get { return Obj.SampleCount; }
            // The cast truncates any fraction, for example 12.9 is stored as 12. Null is kept as
            // null.
            set { Obj.SampleCount = value.HasValue ? (int)value.Value : (int?)null; }
        }

        public SampleCountProperty()
        {
            AssessmentObjectInfo metaData = new AssessmentObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                ValueType = DataType.NumericV2,
                DisplayName = PropertyStrings.AssessmentPropertyName_BirdCount,
                Required = metaData.SampleCount.Required,
            };

            // Bounds come from the shared metadata so they agree with the server.
            Min = metaData.SampleCount.Min;
            Max = metaData.SampleCount.Max;
        }
    }
}
