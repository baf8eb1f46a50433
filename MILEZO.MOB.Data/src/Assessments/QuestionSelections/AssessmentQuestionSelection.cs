/*
 * Local model for one selectable answer to an assessment question: its numeric Value, short and
 * long descriptions, two image fields, and the ids of its question and group.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Assessments.QuestionSelections
{
    public class AssessmentQuestionSelection : BaseModel
    {
        public string QuestionId { get; set; }
        public int Value { get; set; }
        public string Description { get; set; }
        public string LongDescription { get; set; }
        public string Image1 { get; set; }
        public string Image2 { get; set; }
        public string GroupId { get; set; }
    }
}
