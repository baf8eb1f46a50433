namespace MILEZO.MOB.Api.Error
{
    /// <summary>
    /// Error types occured during any API call.
    /// </summary>
    public enum ApiErrorCode
    {
        #region Errors related with API calls.
        /// <summary>
        /// No error.
        /// </summary>
        ApiNoneError = 0,
        /// <summary>
        /// API call canceled.
        /// </summary>
        ApiCallCanceledError,
        /// <summary>
        /// API response processing canceled.
        /// </summary>
        ApiProcessResponseCanceledError,
        /// <summary>
        /// System run out of the memory and it cannot perform requested operation.
        /// </summary>
        ApiOutOfMemoryError,
        /// <summary>
        /// Internal network error of a device has occured and API could not send the request to the host.
        /// </summary>
        ApiCallNetworkError,
        /// <summary>
        /// Error occured when API request is sent to the service host.
        /// </summary>
        ApiCallError,
        /// <summary>
        /// Error occured while processing the response received from the service host.
        /// </summary>
        ApiProcessResponseError,
        /// <summary>
        /// Could not get a request authentication header for the service host.
        /// </summary>
        ApiGetAuthHeaderError,
        /// <summary>
        /// Request authentication header for the service host was null.
        /// </summary>
        ApiAuthHeaderNullError,
        /// <summary>
        /// Request for an object or operation that user is not login.
        /// </summary>
        ApiResponseForbiddenError,
        /// <summary>
        /// API request is expired.
        /// </summary>
        ApiResponseRequestTimeoutError,
        /// <summary>
        /// The members from here on have no explicit values, so each takes the previous value plus
        /// one; inserting or reordering members shifts every later number.
        /// </summary>
        ApiResponseUnhandledHttpCodeError,
        ApiParseServerFailureNullError,
        ApiParseServerFailureError,
        ApiOAuthInvalidClientError,
        ApiOAuthInvalidGrantError,
        ApiOAuthInvalidRequestError,
        ApiOAuthUnauthorizedClientError,
        ApiOAuthUnsupportedGrantTypeError,
        ApiOAuthInvalidScopeError,
        ApiOAuthUnknownError,
        ApiAuthUnexpectedParsingError,
        ApiAuthParsingError,
        /// <summary>
        /// API response is null..
        /// </summary>
        ApiResponseNullError,
        /// <summary>
        /// Response code sent back by the server did not have an HTTP success code
        /// so, there must be an operation failure.
        /// </summary>
        ApiServerResponseError,
        #endregion

        #region General errors
        /// <summary>
        /// General errors follow the API call errors in the same numbering sequence, so their
        /// values depend on how many members come before them.
        /// </summary>
        ConnectionToServerError,
        ServiceUnavailable,
        /// <summary>
        /// An exception that no other code describes.
        /// </summary>
        UnhandledException,
        #endregion

    }
}
