/*
 * Two error codes for the assessments plugin.
 */
namespace MILEZO.MOB.Plugins.Assessments.Core.Error
{
    public enum AssessmentErrorCode
    {
        IncorrectLocationError,
        QuestionGroupNotAvailableError
    }
}
