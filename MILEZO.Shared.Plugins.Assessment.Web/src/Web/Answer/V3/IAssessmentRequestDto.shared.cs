/*
 * Version 3 assessment request; it adds a nullable AnimalAge to the version 2 members and, like
 * them, carries no HatchTick.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.Shared.Plugins.Assessment.Web.Answer.V3
{
    public interface IAssessmentRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }
        Guid? LocationId { get; set; }
        Guid? QuestionGroupId { get; set; }
        string Name { get; set; }
        int? AnimalAge { get; set; }
        int? SampleCount { get; set; }
        Gender? Gender { get; set; }
        int? Option { get; set; }
        long? ActivityTick { get; set; }
        string Comment { get; set; }
    }
}
