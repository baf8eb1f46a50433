/*
 * Defines grading outcomes and completion status; AssessmentStatus starts at 1, so a zero value
 * matches neither of its members.
 */
namespace MILEZO.Shared.Plugins.Assessment.Enums
{
    public enum AssessmentState
    {
        Undefined = 0,
        Good,
        AttentionRequired,
        ActionRequired
    }

    public enum AssessmentStatus
    {
        Incomplete = 1,
        Complete,
    }
}
