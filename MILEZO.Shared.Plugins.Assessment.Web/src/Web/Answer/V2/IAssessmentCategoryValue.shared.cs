/*
 * One category paired with its AssessmentState, used as the item type of the overview response.
 */
using MILEZO.Shared.Plugins.Assessment.Enums;

namespace MILEZO.Shared.Plugins.Assessment.Web.Answer.V2
{
    public interface IAssessmentCategoryValue
    {
        string Category { get; set; }
        AssessmentState State { get; set; }
    }
}
