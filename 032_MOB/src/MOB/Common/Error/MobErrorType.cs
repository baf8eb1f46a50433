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
        Warning
    }
}
