/*
 * Version 2 assessment response; SampleCount, Gender and ActivityTick are non-null here, Option
 * stays nullable, and FarmId and IsDeleted appear only in the response.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.Shared.Plugins.Assessment.Web.Answer.V2
{
    public interface IAssessmentResponseDto : IBaseResponseData
    {
        Guid Id { get; set; }
        Guid FarmId { get; set; }
        Guid LocationId { get; set; }
        Guid QuestionGroupId { get; set; }
        string Name { get; set; }
        int SampleCount { get; set; }
        Gender Gender { get; set; }
        int? Option { get; set; }
        long ActivityTick { get; set; }
        string Comment { get; set; }
        bool IsDeleted { get; set; }
    }
}
