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
        Error,
        /// <summary> The operation failed without an error to show </summary>
        Fail,
        /// <summary> The operation could not run yet </summary>
        NotReady,
        /// <summary> No result: the operation does not apply in the current state </summary>
        Null,
        /// <summary> The operation requires the user to sign out </summary>
        SignOut,
        /// <summary> Nothing to report </summary>
        None,
        /// <summary> Performed with a warning </summary>
        Warning,
        /// <summary> The operation is not supported </summary>
        NotSupported,
        /// <summary> Performed, with no content returned </summary>
        NoContent,
        /// <summary> A major error was issued during the operation </summary>
        MAJOR_ERROR,
        /// <summary> An exception was thrown during the operation </summary>
        Exception,
        /// <summary> A fatal error was issued during the operation </summary>
        Fatal,
        /// <summary> The operation timed out </summary>
        Timeout,
        /// <summary> No internet access </summary>
        NoInternet,
        /// <summary> No network </summary>
        NoNetwork,
        /// <summary> The app is offline </summary>
        OFFLINE,
        /// <summary> A network error was issued during the operation </summary>
        NETWORK_ERROR,
        /// <summary> Unknown state </summary>
        UNKNOWN,
        /// <summary> The requested item was not found </summary>
        NotFound,
        /// <summary> Performed, with an empty result </summary>
        Empty,
        /// <summary> The operation has started </summary>
        Started,
        /// <summary> The data is loading </summary>
        Loading,
        /// <summary> The operation is in progress </summary>
        InProgress,
        /// <summary> The operation is waiting </summary>
        Waiting,
        /// <summary> Busy with another operation </summary>
        Busy,
        /// <summary> The operation is processing </summary>
        Processing,
        /// <summary> The request has been sent </summary>
        Request,
        /// <summary> Same state as <see cref="Ok"/>, under the name the results and their readers use </summary>
        Success = Ok
    }
}
