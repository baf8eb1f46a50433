/*
 * Exposes an assessment's QuestionGroupId as a reference to a question group. It resolves the
 * group through any ITypeObjectPropModelManager for that type, not a concrete manager.
 */
using MILEZO.MOB.Data.Assessments.QuestionGroups;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Assessment.Web.Answer;

namespace MILEZO.MOB.Data.Assessments.Properties
{
    public class QuestionGroupIdProperty : BaseTypeObjectObjProperty<Assessment, AssessmentQuestionGroup>
    {
        public static readonly string METADATA_ID = "questiongroupid";

        /// <summary>
        /// Matches the ResourceType declared by AssessmentQuestionGroupManager.
        /// </summary>
        public override string ResourceId { get { return "assessments/questiongroups"; } }
        protected override string InternalValue
        {
            get { return Obj.QuestionGroupId; }
            set { Obj.QuestionGroupId = value; }
        }

        public QuestionGroupIdProperty(ITypeObjectPropModelManager<AssessmentQuestionGroup> manager)
            : base(manager)
        {
            // Required comes from the shared AssessmentObjectInfo definition.
            AssessmentObjectInfo metaData = new AssessmentObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                ValueType = DataType.Object,
                DisplayName = PropertyStrings.AssessmentPropertyName_QuestionGroupId,
                Required = metaData.QuestionGroupId.Required,
            };
        }

        /// <summary>
        /// Shows the group name, or "-" when the group or its name is null.
        /// </summary>
        protected override string GetString(AssessmentQuestionGroup obj)
        {
            return obj?.Name ?? "-";
        }
    }
}
