/*
 * Exposes an answer's Notes as a string property keyed "notes", read and written directly on the
 * model.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Assessments.Answers.Properties
{
    public class NotesProperty : BaseTypeStringObjProperty<AssessmentAnswer>
    {
        public static readonly string METADATA_ID = "notes";

        protected override string InternalValue
        {
            get { return Obj.Notes; }
            set { Obj.Notes = value; }
        }

        public NotesProperty()
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.AssessmentPropertyName_Notes,
                ValueType = DataType.String,
            };

            // Sets the bounds of 0 and 100 that the base string property works with.
            Min = 0;
            Max = 100;
        }
    }
}
