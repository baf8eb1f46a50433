/*
 * Exposes an answer's GroupId as a plain string property under the metadata id "answergroupid", so
 * generic property code can read and write it through InternalValue.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Assessments.Answers.Properties
{
    public class AnswerGroupIdProperty : BaseTypeStringObjProperty<AssessmentAnswer>
    {
        public static readonly string METADATA_ID = "answergroupid";

        protected override string InternalValue
        {
            get { return Obj.GroupId; }
            set { Obj.GroupId = value; }
        }

        public AnswerGroupIdProperty()
        {
            // Id and Name both use METADATA_ID, and no Required flag is set here.
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.AssessmentPropertyName_AnswerGroupId,
                ValueType = DataType.String,
            };
        }
    }
}
