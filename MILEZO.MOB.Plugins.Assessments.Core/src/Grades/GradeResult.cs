/*
 * Three nested result types: a category result holds question results, and each question result
 * holds one item per selection value, with its name, percentage and state. The lists start empty
 * unless a constructor takes a caller's list, which is then used directly rather than copied.
 */
using MILEZO.Shared.Plugins.Assessment.Enums;
using System.Collections.Generic;

namespace MILEZO.MOB.Plugins.Assessments.Core.Grades
{
    public class GradeResult
    {
        public string QuestionCategory { get; set; }
        public List<GradeQuestionResult> Answers { get; set; } = new List<GradeQuestionResult>();

        public GradeResult()
        {

        }
        public GradeResult(string category)
        {
            QuestionCategory = category;
        }

        public GradeResult(string category, List<GradeQuestionResult> answers)
        {
            QuestionCategory = category;
            Answers = answers;
        }
    }

    public class GradeQuestionResult
    {
        public string QuestionName { get; set; }
        /// <summary>
        /// Derived by the controller from the item states: Undefined if any item is Undefined,
        /// otherwise the worst remaining item state.
        /// </summary>
        public AssessmentState QuestionState { get; set; }
        public List<GradeResultItem> ResultItems { get; set; } = new List<GradeResultItem>();

        public GradeQuestionResult()
        {

        }

        public GradeQuestionResult(string questionName)
        {
            QuestionName = questionName;
        }

        public GradeQuestionResult(string questionName, List<GradeResultItem> resultItems)
        {
            QuestionName = questionName;
            ResultItems = resultItems;
        }
    }

    public class GradeResultItem
    {
        public string Name { get; set; }
        /// <summary>
        /// Copied from the grader's result for this selection value.
        /// </summary>
        public int GradePercentage { get; set; }
        public AssessmentState GradeState { get; set; }

        public GradeResultItem()
        {

        }
    }

}
