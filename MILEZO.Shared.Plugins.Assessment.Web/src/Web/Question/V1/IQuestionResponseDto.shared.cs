/*
 * Question response linked to its group by QuestionGroupId; Order is an int like the order
 * argument that LayerCommercialGrader branches on.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.Assessment.Web.Question.V1
{
    public interface IQuestionResponseDto : IBaseResponseData
    {
        Guid Id { get; set; }
        Guid QuestionGroupId { get; set; }
        string CategoryKey { get; set; }
        int Order { get; set; }
        int? Option { get; set; }
        int SelectionCount { get; set; }
        bool IsDeleted { get; set; }
    }
}
