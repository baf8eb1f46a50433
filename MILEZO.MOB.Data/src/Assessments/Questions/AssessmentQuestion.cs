/*
 * One assessment question with display text, a category and a sort order, tied to a group and
 * optionally to one option value.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Assessments.Questions
{
    public class AssessmentQuestion : BaseModel
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string Category { get; set; }
        public int Order { get; set; } = 0;

        public string GroupId { get; set; }
        public int? Option { get; set; }
    }
}
