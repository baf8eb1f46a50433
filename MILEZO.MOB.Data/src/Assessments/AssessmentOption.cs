/*
 * Lists the assessment options: None at 0, and an intact or trimmed beak type.
 */
namespace MILEZO.MOB.Data.Assessments
{
    public enum AssessmentOption
    {
        None = 0,
        BeakType_Intact = 1,
        BeakType_Trimmed = 2,
    }
}
