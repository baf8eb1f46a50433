/*
 * Exposes an answer's QuestionId as a required reference to an assessment question.
 * AssessmentQuestionManager is passed to the base to look the question up.
 */
using MILEZO.MOB.Data.Assessments.Questions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Assessments.Answers.Properties
{
    public class QuestionIdProperty : BaseTypeObjectObjProperty<AssessmentAnswer, AssessmentQuestion>
    {
        public static readonly string METADATA_ID = "questionid";

        /// <summary>
        /// Points to "assessments/questions", the same ResourceType that AssessmentQuestionManager
        /// declares.
        /// </summary>
        public override string ResourceId { get { return "assessments/questions"; } }
        protected override string InternalValue
        {
            get { return Obj.QuestionId; }
            set { Obj.QuestionId = value; }
        }

        public QuestionIdProperty(AssessmentQuestionManager manager)
            : base(manager)
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                ValueType = DataType.Object,
                DisplayName = PropertyStrings.AssessmentPropertyName_Question,
                Required = true,
            };
        }

        /// <summary>
        /// Displays the question title, or "-" when the question or its title is null.
        /// </summary>
        protected override string GetString(AssessmentQuestion obj)
        {
            return obj?.Title ?? "-";
        }
    }
}
