/*
 * Answer response contract; ids and SelectionValue are non-null here, and FarmId and IsDeleted
 * appear only in the response.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.Assessment.Web.Answer.V2
{
    public interface IAnswerResponseDto : IBaseResponseData
    {
        Guid Id { get; set; }
        Guid FarmId { get; set; }
        Guid AssessmentId { get; set; }
        Guid AnswerGroupId { get; set; }
        Guid QuestionId { get; set; }
        int SelectionValue { get; set; }
        string Notes { get; set; }
        bool IsDeleted { get; set; }
    }
}
