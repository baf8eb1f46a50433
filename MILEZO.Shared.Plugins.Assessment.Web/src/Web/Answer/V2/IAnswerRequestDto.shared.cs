/*
 * Answer request contract; all members are nullable or reference types, matching the ids and
 * SelectionValue that AnswerObjectInfo describes.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.Assessment.Web.Answer.V2
{
    public interface IAnswerRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }
        Guid? AssessmentId { get; set; }
        Guid? AnswerGroupId { get; set; }
        Guid? QuestionId { get; set; }
        int? SelectionValue { get; set; }
        string Notes { get; set; }
    }
}
