/*
 * Per-question detail with three percentage and state pairs, one for each selection value 0 to 2,
 * each shaped like GraderResult's GradePercentage and GradeState.
 */
using MILEZO.Shared.Plugins.Assessment.Enums;
using System;

namespace MILEZO.Shared.Plugins.Assessment.Web.Answer.V2
{
    public interface IAssessmentDetailResponseDto
    {
        Guid QuestionId { get; set; }
        string Category { get; set; }
        string QuestionTitle { get; set; }
        bool HasNote { get; set; }
        int Grade0 { get; set; }
        AssessmentState Grade0State { get; set; }
        int Grade1 { get; set; }
        AssessmentState Grade1State { get; set; }
        int Grade2 { get; set; }
        AssessmentState Grade2State { get; set; }
    }
}
