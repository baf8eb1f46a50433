namespace MOB.Common.Data
{
    /// <summary>
    /// DTO return state
    /// </summary>
    public enum ResultState
    {
        /// <summary> Operation performed correctly</summary>
        Ok,
        /// <summary> The operation was cancelled </summary>
        Cancelled,
        /// <summary> An error was issued during the operation </summary>
        Error
    }
}
