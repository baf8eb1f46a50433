/*
 * Version 4 assessment request; it replaces version 3's AnimalAge with a nullable HatchTick and
 * keeps the other members.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.Shared.Plugins.Assessment.Web.Answer.V4
{
    public interface IAssessmentRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }
        Guid? LocationId { get; set; }
        Guid? QuestionGroupId { get; set; }
        string Name { get; set; }
        long? HatchTick { get; set; }
        int? SampleCount { get; set; }
        Gender? Gender { get; set; }
        int? Option { get; set; }
        long? ActivityTick { get; set; }
        string Comment { get; set; }
    }
}
