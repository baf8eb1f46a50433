/*
 * Question group response with a name, production type and an integer Version, plus the deletion
 * flag.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.Shared.Plugins.Assessment.Web.Question.V1
{
    public interface IQuestionGroupResponseDto : IBaseResponseData
    {
        Guid Id { get; set; }
        string Name { get; set; }
        ProductionType ProductionType { get; set; }
        int Version { get; set; }
        bool IsDeleted { get; set; }
    }
}
