/*
 * Response shape for an answer's note, tied to its assessment and question, with an attachment
 * count.
 */
using System;

namespace MILEZO.Shared.Plugins.Assessment.Web.Answer.V2
{
    public interface IAnswerNoteResponseDto
    {
        Guid AnswerId { get; set; }
        Guid AssessmentId { get; set; }
        Guid QuestionId { get; set; }
        string Notes { get; set; }
        int AttachmentCount { get; set; }
    }
}
