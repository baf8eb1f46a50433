/*
 * Answer group contracts: every request member is nullable, while the response carries non-null
 * ids plus FarmId and IsDeleted.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.Assessment.Web.Answer.V1
{
    public interface IAnswerGroupRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }
        Guid? AssessmentId { get; set; }
        decimal? AnimalWeight { get; set; }
    }

    public interface IAnswerGroupResponseDto : IBaseResponseData
    {
        Guid Id { get; set; }
        Guid FarmId { get; set; }
        Guid AssessmentId { get; set; }
        decimal? AnimalWeight { get; set; }
        bool IsDeleted { get; set; }
    }
}
