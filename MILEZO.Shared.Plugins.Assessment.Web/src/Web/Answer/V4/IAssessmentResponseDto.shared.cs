/*
 * Version 4 assessment response; HatchTick is a non-null long here, and the response adds FarmId
 * and IsDeleted to the request members.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.Shared.Plugins.Assessment.Web.Answer.V4
{
    public interface IAssessmentResponseDto : IBaseResponseData
    {
        Guid Id { get; set; }
        Guid FarmId { get; set; }
        Guid LocationId { get; set; }
        Guid QuestionGroupId { get; set; }
        string Name { get; set; }
        long HatchTick { get; set; }
        int SampleCount { get; set; }
        Gender Gender { get; set; }
        int? Option { get; set; }
        long ActivityTick { get; set; }
        string Comment { get; set; }
        bool IsDeleted { get; set; }
    }
}
