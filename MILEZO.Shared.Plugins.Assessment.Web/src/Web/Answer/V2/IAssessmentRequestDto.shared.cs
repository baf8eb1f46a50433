/*
 * Version 2 assessment request with every member nullable; it has neither HatchTick nor AnimalAge,
 * although AssessmentObjectInfoV2 declares AnimalAge metadata.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.Shared.Plugins.Assessment.Web.Answer.V2
{
    public interface IAssessmentRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }
        Guid? LocationId { get; set; }
        Guid? QuestionGroupId { get; set; }
        string Name { get; set; }
        int? SampleCount { get; set; }
        Gender? Gender { get; set; }
        int? Option { get; set; }
        long? ActivityTick { get; set; }
        string Comment { get; set; }
    }
}
