/*
 * Two plain enums whose values number from 0 in declaration order, so TaskCancelled and NotDefined
 * are each 0 and their type's default.
 */
namespace MOB.Common.Error
{
    public enum CommonErrorCode
    {
        TaskCancelled,
        TaskError,
    }

    public enum MobErrorType
    {
        NotDefined,
        Error,
        Warning,
        Validation,
        Cancelled,
        Network,
        System,
        Critical,
        Info,
        Fatal,
        ALERT,
        REMOVABLE,
        Program,
        LogicalProblem,
        LOG,
        IgnoreLog,
        Default,
        Confirmation,
        ClientError
    }
}
