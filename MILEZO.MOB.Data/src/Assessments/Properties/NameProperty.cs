/*
 * Exposes an assessment's Name as a string property. Required comes from AssessmentObjectInfo,
 * while the bounds are fixed here.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Assessment.Web.Answer;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Assessments.Properties
{
    public class NameProperty : BaseTypeStringObjProperty<Assessment>
    {
        public static readonly string METADATA_ID = "name";

        protected override string InternalValue
        {
            get { return Obj.Name; }
            set { Obj.Name = value; }
        }

        public NameProperty()
        {
            AssessmentObjectInfo metaData = new AssessmentObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                ValueType = DataType.String,
                DisplayName = PropertyStrings.AssessmentPropertyName_Name,
                Required = metaData.Name.Required,
            };

            // The bounds are fixed at 0 and 50 instead of being read from the shared definition,
            // unlike CommentProperty.
            Min = 0;
            Max = 50;
        }
    }
}
