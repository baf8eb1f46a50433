/*
 * Exposes an answer's AssessmentId as a required object reference to an assessment. The reference
 * is resolved through the AssessmentManager passed to the base class.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Assessments.Answers.Properties
{
    public class AssessmentIdProperty : BaseTypeObjectObjProperty<AssessmentAnswer, Assessment>
    {
        public static readonly string METADATA_ID = "assessmentid";

        /// <summary>
        /// Names the resource the stored id refers to.
        /// </summary>
        public override string ResourceId { get { return "assessments"; } }
        protected override string InternalValue
        {
            get { return Obj.AssessmentId; }
            set { Obj.AssessmentId = value; }
        }

        public AssessmentIdProperty(AssessmentManager manager)
            : base(manager)
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                ValueType = DataType.Object,
                DisplayName = PropertyStrings.AssessmentPropertyName_AssessmentName,
                Required = true,
            };
        }

        /// <summary>
        /// Returns the assessment's name for display, or "-" when the referenced assessment or its
        /// name is null.
        /// </summary>
        protected override string GetString(Assessment obj)
        {
            return obj?.Name ?? "-";
        }
    }
}
