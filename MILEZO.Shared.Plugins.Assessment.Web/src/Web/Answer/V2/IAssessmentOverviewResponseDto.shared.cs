/*
 * Overview of one assessment with farm and location names, production type and completion status.
 * The constraint on T lets Items hold any type exposing a category and its AssessmentState.
 */
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Assessment.Enums;
using System;
using System.Collections.Generic;

namespace MILEZO.Shared.Plugins.Assessment.Web.Answer.V2
{
    public interface IAssessmentOverviewResponseDto<T> where T : IAssessmentCategoryValue
    {
        Guid Id { get; set; }
        long ActivityTick { get; set; }
        Guid FarmId { get; set; }
        string FarmName { get; set; }
        Guid LocationId { get; set; }
        string LocationName { get; set; }
        ProductionType ProductionType { get; set; }
        AssessmentStatus Status { get; set; }
        IEnumerable<T> Items { get; set; }
    }
}
