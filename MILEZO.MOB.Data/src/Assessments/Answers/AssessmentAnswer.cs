/*
 * Holds one answer to an assessment question, linking assessment, group and question ids with a
 * selection index and notes.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Assessments.Answers
{
    public class AssessmentAnswer : BaseFarmModel
    {
        public string AssessmentId { get; set; }
        public string GroupId { get; set; }
        public string QuestionId { get; set; }
        public int? QuestionSelectionIndex { get; set; }
        public string Notes { get; set; }
    }
}
