/*
 * Links an answer group to its assessment: it stores the assessment id and shows the assessment's
 * name, using AssessmentManager to look up the object.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Assessment.Web.Answer;

namespace MILEZO.MOB.Data.Assessments.AnswerGroups.Properties {
    public class AssessmentIdProperty: BaseTypeObjectObjProperty<AnswerGroup, Assessment> {
        public static readonly string METADATA_ID = "assessmentid";

        /// <summary>
        /// Gives "assessments" as the resource the stored id refers to.
        /// </summary>
        public override string ResourceId {
            get { return "assessments"; }
        }

        protected override string InternalValue {
            get { return Obj.AssessmentId; }
            set { Obj.AssessmentId = value; }
        }

        public AssessmentIdProperty(AssessmentManager manager): base(manager) {
            var info = new AnswerGroupObjectInfo();

            Metadata = new ObjMetadata {
                Id = METADATA_ID,
                Name = METADATA_ID,
                ValueType = DataType.Object,
                DisplayName = Resources.PropertyStrings.AssessmentPropertyName_AssessmentName,
                Required = info.AssessmentId.Required,
                Visible = false
            };
        }

        /// <summary>
        /// Shows "-" when no assessment is found or none is set, and the assessment's Name
        /// otherwise.
        /// </summary>
        protected override string GetString(Assessment obj) {
            return obj != null ? obj.Name : "-";
        }
    }
}
