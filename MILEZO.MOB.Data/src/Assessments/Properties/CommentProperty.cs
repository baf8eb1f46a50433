/*
 * Exposes an assessment's Comment as a string property whose required flag and maximum come from
 * the shared AssessmentObjectInfo definition.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Assessment.Web.Answer;

namespace MILEZO.MOB.Data.Assessments.Properties
{
    public class CommentProperty : BaseTypeStringObjProperty<Assessment>
    {
        public static readonly string METADATA_ID = "comment";

        protected override string InternalValue
        {
            get { return Obj.Comment; }
            set { Obj.Comment = value; }
        }

        public CommentProperty()
        {
            AssessmentObjectInfo metaData = new AssessmentObjectInfo();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                ValueType = DataType.String,
                DisplayName = PropertyStrings.AssessmentPropertyName_Comment,
                Required = metaData.Comment.Required,
            };

            // Min 0 together with a Max read from the shared definition keeps this limit in step
            // with AssessmentObjectInfo's MaxLength.
            Min = 0;
            Max = metaData.Comment.MaxLength;
        }
    }
}
