/*
 * Base class for endpoint classes. Subclasses set ReqUri and call the protected ExecuteGet,
 * ExecutePost, ExecutePut and ExecuteDelete helpers. Each helper pairs a request lambda with a
 * body parser and passes both to Execute. Execute puts an auth header on the HttpConfig, adds an
 * x-api-version header, sends the request through ExecuteApiCall, then turns the status code into
 * an ApiEventArgs result in ProcessResponse. A 401 whose body says invalid_grant leads to one
 * token refresh through the auth service and one more pass of the whole sequence. Exceptions
 * thrown while getting the header, sending the request or processing the response become error
 * codes on the result through the HandleX helpers.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Error;
using MILEZO.MOB.Api.Param;
using MILEZO.Shared.Core.Error;
using MOB.Common.Api;
using MOB.Common.Http;
using MOB.Common.Json;
using MOB.Common.Util;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Api
{
    /// <summary>
    /// Every overload without a uri argument sends its request to ReqUri, so each subclass must
    /// supply it.
    /// </summary>
    public abstract class BaseMilezoApi
    {
        /// <summary>
        /// These two flags only control the debug helpers at the end of the class. DEBUG turns on
        /// status logging and is passed to JsonHelper.Serialize. DEBUG_DETAIL adds logging of the
        /// request and response bodies, and only works when DEBUG is also true.
        /// </summary>
        protected static readonly bool DEBUG;
        protected static readonly bool DEBUG_DETAIL;

        /// <summary>
        /// Base path of the endpoint. The by-id GET, PUT and DELETE helpers add "/{id}" to it.
        /// </summary>
        public abstract string ReqUri { get; }

        /// <summary>
        /// Set by the constructor to the subclass's runtime type name. In this class it is used
        /// only as the tag in log lines.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Sent as the x-api-version header on every pass of Execute. The constructor sets it to 1,
        /// so the header value is "1" unless a caller changes it.
        /// </summary>
        public int Version { get; set; }

        protected IHttpService mHttpService;
        /// <summary>
        /// Null when the one-argument constructor is used. In that case a config with
        /// NeedAuthentication makes GetAuthHeader fail with ApiGetAuthHeaderError, and Execute
        /// never takes the refresh-and-retry path.
        /// </summary>
        protected IApiAuthService mAuthService;
        /// <summary>
        /// Turns each ApiErrorCode into the ErrorInfo attached to a failed result.
        /// </summary>
        protected ApiErrorHelper mErrHelper;

        /// <summary>
        /// For endpoints that never need a token. It chains to the main constructor with a null
        /// auth service.
        /// </summary>
        protected BaseMilezoApi(IHttpService httpService) : this(httpService, null) { }

        protected BaseMilezoApi(IHttpService httpService, IApiAuthService authService)
        {
            mHttpService = httpService;
            mAuthService = authService;
            mErrHelper = new ApiErrorHelper();
            Name = GetType().Name;
            Version = 1;
        }

        /// <summary>
        /// The shared request pipeline. apiFunc builds and sends the request; parseFunc turns a
        /// successful response into TApiResponse. A failed auth step or a failed send returns at
        /// once with a new result built from that step's result. Otherwise the processed response
        /// is returned. The loop makes at most two passes, because a second pass is only allowed
        /// while refreshTokenIfNeeded is still true.
        /// </summary>
        protected async Task<ApiEventArgs<TApiResponse>> Execute<TApiResponse>(HttpConfig config, CancellationToken ct,
            Func<Task<HttpResponseMessage>> apiFunc,
            Func<HttpResponseMessage, Task<TApiResponse>> parseFunc)
        {
            Log(config.IsVerbose, "[EXEC BEGIN] {0}", Name);

            ApiEventArgs<TApiResponse> result = new ApiEventArgs<TApiResponse>();

            try
            {
                // Cleared after the first successful refresh. Without it, a server that keeps
                // answering invalid_grant would keep the loop running.
                bool refreshTokenIfNeeded = true;
                bool needRetry = true;

                while (needRetry)
                {
                    // Fetched again on each pass, so a retry after a refresh sends whatever header
                    // the auth service now returns.
                    ApiEventArgs authResult = await this.GetAuthHeader(config, ct);
                    if (!authResult.IsSuccess)
                    {
                        // No request is sent when the auth step fails, whether it was cancelled or
                        // the header came back null.
                        return new ApiEventArgs<TApiResponse>(authResult);
                    }
                    
                    // Added before each send using the config the caller passed in. A retry reuses
                    // that same config.
                    config.AddDefaultHeader("x-api-version", Version.ToString());
                    ApiEventArgs<HttpResponseMessage> apiResult = await this.ExecuteApiCall(config, apiFunc, ct);
                    if (!apiResult.IsSuccess)
                    {
                        return new ApiEventArgs<TApiResponse>(apiResult);
                    }
                    // Cleared before the response is processed, so every outcome except the
                    // refresh case below ends the loop.
                    needRetry = false;
                    result = await this.ProcessResponse<TApiResponse>(config, apiResult.Data, parseFunc, ct);
                    // The only retry path. It needs a 401 whose body parsed to invalid_grant, an
                    // auth service, a refresh not yet used in this call, and a non-null refresh
                    // result. Any other failure returns the first result as it is. A request sent
                    // without an Authorization header is not retried.
                    if (result.StatusCode == HttpStatusCode.Unauthorized && result.ErrCode == ApiErrorCode.ApiOAuthInvalidGrantError && mAuthService != null && refreshTokenIfNeeded
                        && apiResult.Data.RequestMessage?.Headers.Authorization != null)
                    {
                        // Reads the token that was actually sent on this request, so the auth
                        // service knows which token the server rejected; the condition above makes
                        // sure one was sent.
                        string accessToken = apiResult.Data.RequestMessage.Headers.Authorization.Parameter;
                        // A null return means the refresh failed. The loop then ends with the 401
                        // result already stored in result.
                        if (await mAuthService.RefreshAccessToken(accessToken, ct) != null)
                        {
                            // refresh only once
                            refreshTokenIfNeeded = false;
                            // retry the request
                            needRetry = true;
                        }
                    }
                    // The response is disposed here only when the config asks for it, and only
                    // after ProcessResponse has read it. This also happens on the pass that is
                    // about to be retried.
                    if (config.DisposedHttpContentManually)
                    {
                        apiResult.Data.Dispose();
                    }
                }
            }
            finally
            {
                // Runs on the early returns and on exceptions too, so every BEGIN log line gets a
                // matching END line.
                Log(config.IsVerbose, "[EXEC ENDED] {0}", Name);
            }

            return result;
        }

        #region Get API Execution
        /// <summary>
        /// The response body is read as a ResponseDataContainer&lt;TResponseData&gt; rather than as
        /// a bare TResponseData.
        /// </summary>
        protected Task<ApiEventArgs<ResponseDataContainer<TResponseData>>> ExecuteGetList<TResponseData>(Dictionary<string, string> queryParams, HttpConfig config, CancellationToken ct)
        {
            return this.ExecuteGetList<TResponseData>(this.ReqUri, queryParams, config, ct);
        }

        /// <summary>
        /// The request lambda is called inside ExecuteApiCall, so it runs once per pass and is
        /// called again on a retry. The query dictionary is passed to the HTTP service as given.
        /// </summary>
        protected Task<ApiEventArgs<ResponseDataContainer<TResponseData>>> ExecuteGetList<TResponseData>(string uri, Dictionary<string, string> queryParams, HttpConfig config, CancellationToken ct)
        {
            return this.Execute<ResponseDataContainer<TResponseData>>(config, ct, () =>
            {
                return mHttpService.GetAsync(uri, queryParams, ct, config);
            }, async (HttpResponseMessage httpResponse) =>
            {
                return await httpResponse.Content.ReadAs<ResponseDataContainer<TResponseData>>(ct);
            });
        }

        protected Task<ApiEventArgs<TResponseData>> ExecuteGet<TResponseData>(Dictionary<string, string> queryParams, HttpConfig config, CancellationToken ct)
        {
            return this.ExecuteGet<TResponseData>(this.ReqUri, queryParams, config, ct);
        }

        protected Task<ApiEventArgs<TResponseData>> ExecuteGet<TResponseData>(string uri, Dictionary<string, string> queryParams, HttpConfig config, CancellationToken ct)
        {
            return this.Execute<TResponseData>(config, ct, () =>
            {
                return mHttpService.GetAsync(uri, queryParams, ct, config);
            }, async (HttpResponseMessage httpResponse) =>
            {
                return await httpResponse.Content.ReadAs<TResponseData>(ct);
            });
        }

        /// <summary>
        /// Sends a GET only to learn its status. On success, Data is an empty string and the body
        /// is never parsed.
        /// </summary>
        protected Task<ApiEventArgs<string>> ExecuteGetWithoutResponse(string uri, Dictionary<string, string> queryParams, HttpConfig config, CancellationToken ct)
        {
            return this.Execute<string>(config, ct, () =>
            {
                return mHttpService.GetAsync(uri, queryParams, ct, config);
            }, (HttpResponseMessage httpResponse) =>
            {
                return Task.FromResult(string.Empty);
            });
        }

        /// <summary>
        /// Sends the request to ReqUri followed by "/" and the id.
        /// </summary>
        protected Task<ApiEventArgs<TResponseData>> ExecuteGetById<TResponseData>(string id, HttpConfig config, CancellationToken ct)
        {
            return ExecuteGetById<TResponseData>(this.ReqUri, id, config, ct);
        }

        /// <summary>
        /// The request path is the uri and the id joined by a slash. For example, uri "orders" and
        /// id "42" give "orders/42". No query parameters are sent.
        /// </summary>
        protected Task<ApiEventArgs<TResponseData>> ExecuteGetById<TResponseData>(string uri, string id, HttpConfig config, CancellationToken ct)
        {
            return this.Execute<TResponseData>(config, ct, () =>
            {
                string requestUri = $"{uri}/{id}";
                return mHttpService.GetAsync(requestUri, null, ct, config);
            }, async (HttpResponseMessage httpResponse) =>
            {
                return await httpResponse.Content.ReadAs<TResponseData>(ct);
            });
        }
        #endregion Get API Execution

        #region Post API Execution
        /// <summary>
        /// Sends data as JSON to ReqUri.
        /// </summary>
        protected Task<ApiEventArgs<TResponseData>> ExecutePost<TRequestData, TResponseData>(TRequestData data, HttpConfig config, CancellationToken ct)
        {
            return ExecutePost<TRequestData, TResponseData>(this.ReqUri, data, config, ct);
        }

        /// <summary>
        /// The data is serialized and a new StringContent is built inside the lambda. Each pass,
        /// including a retry after a token refresh, therefore sends its own content object.
        /// </summary>
        protected Task<ApiEventArgs<TResponseData>> ExecutePost<TRequestData, TResponseData>(string uri, TRequestData data, HttpConfig config, CancellationToken ct)
        {
            return this.Execute<TResponseData>(config, ct, () =>
            {
                string jsonString = JsonHelper.Serialize(data, DEBUG);
                PrintPutAndPostDebugLog(config, jsonString);

                // UTF-8 with media type application/json; the HTTP service sends it as given.
                HttpContent httpContent = new StringContent(jsonString, Encoding.UTF8, "application/json");
                return mHttpService.PostAsync(uri, httpContent, ct, config);
            }, async (HttpResponseMessage httpResponse) =>
            {
                return await httpResponse.Content.ReadAs<TResponseData>(ct);
            });
        }

        /// <summary>
        /// Sends data as JSON to ReqUri and ignores the response body.
        /// </summary>
        protected Task<ApiEventArgs<string>> ExecutePostWithoutResponse<TRequestData>(TRequestData data, HttpConfig config, CancellationToken ct)
        {
            return ExecutePostWithoutResponse<TRequestData>(this.ReqUri, data, config, ct);
        }

        /// <summary>
        /// Like the JSON ExecutePost, except that on success Data is always an empty string instead
        /// of a parsed body.
        /// </summary>
        protected Task<ApiEventArgs<string>> ExecutePostWithoutResponse<TRequestData>(string uri, TRequestData data, HttpConfig config, CancellationToken ct)
        {
            return this.Execute<string>(config, ct, () =>
            {
                string jsonString = JsonHelper.Serialize(data, DEBUG);
                PrintPutAndPostDebugLog(config, jsonString);

                HttpContent httpContent = new StringContent(jsonString, Encoding.UTF8, "application/json");
                return mHttpService.PostAsync(uri, httpContent, ct, config);
            }, (HttpResponseMessage httpResponse) =>
            {
                return Task.FromResult(string.Empty);
            });
        }

        /// <summary>
        /// For bodies the caller has already built as HttpContent, such as non-JSON payloads.
        /// </summary>
        protected Task<ApiEventArgs<TResponseData>> ExecutePost<TResponseData>(HttpContent httpContent, HttpConfig config, CancellationToken ct)
        {
            return this.ExecutePost<TResponseData>(this.ReqUri, httpContent, config, ct);
        }

        /// <summary>
        /// The lambda captures the caller's HttpContent. A retry after a token refresh hands that
        /// same object to PostAsync a second time.
        /// </summary>
        protected Task<ApiEventArgs<TResponseData>> ExecutePost<TResponseData>(string uri, HttpContent httpContent, HttpConfig config, CancellationToken ct)
        {
            return this.Execute<TResponseData>(config, ct, () =>
            {
                return mHttpService.PostAsync(uri, httpContent, ct, config);
            }, async (HttpResponseMessage httpResponse) =>
            {
                return await httpResponse.Content.ReadAs<TResponseData>(ct);
            });
        }
        #endregion Post API Execution

        #region Put API Execution
        /// <summary>
        /// Sends data as JSON to ReqUri followed by "/" and the id.
        /// </summary>
        protected Task<ApiEventArgs<TResponseData>> ExecutePut<TRequestData, TResponseData>(string id, TRequestData data, HttpConfig config, CancellationToken ct)
        {
            return ExecutePut<TRequestData, TResponseData>(this.ReqUri, id, data, config, ct);
        }

        /// <summary>
        /// Serializes the body on each pass, the same way the JSON ExecutePost does. The target is
        /// uri/id, for example "orders/42".
        /// </summary>
        protected Task<ApiEventArgs<TResponseData>> ExecutePut<TRequestData, TResponseData>(string uri, string id, TRequestData data, HttpConfig config, CancellationToken ct)
        {
            return this.Execute(config, ct, () =>
            {
                string requestUri = $"{uri}/{id}";

                string jsonString = JsonHelper.Serialize(data, DEBUG);
                PrintPutAndPostDebugLog(config, jsonString);
                HttpContent httpContent = new StringContent(jsonString, Encoding.UTF8, "application/json");
                return mHttpService.PutAsync(requestUri, httpContent, ct, config);
            }, async (HttpResponseMessage httpResponse) =>
            {
                return await httpResponse.Content.ReadAs<TResponseData>(ct);
            });
        }

        /// <summary>
        /// Sends caller-built content to ReqUri followed by "/" and the id.
        /// </summary>
        protected Task<ApiEventArgs<TResponseData>> ExecutePut<TResponseData>(string id, HttpContent httpContent, HttpConfig config, CancellationToken ct)
        {
            return this.ExecutePut<TResponseData>(this.ReqUri, id, httpContent, config, ct);
        }

        /// <summary>
        /// The same content object is captured and reused if Execute retries after a token refresh.
        /// </summary>
        protected Task<ApiEventArgs<TResponseData>> ExecutePut<TResponseData>(string uri, string id, HttpContent httpContent, HttpConfig config, CancellationToken ct)
        {
            return this.Execute<TResponseData>(config, ct, () =>
            {
                string requestUri = $"{uri}/{id}";
                return mHttpService.PutAsync(requestUri, httpContent, ct, config);
            }, async (HttpResponseMessage httpResponse) =>
            {
                return await httpResponse.Content.ReadAs<TResponseData>(ct);
            });
        }
        #endregion Put API Execution

        #region Delete API Execution
        /// <summary>
        /// DELETE on ReqUri followed by "/" and the id. TDeleteParam must derive from DeleteParam
        /// so that ToDict is available.
        /// </summary>
        protected Task<ApiEventArgs<string>> ExecuteDelete<TDeleteParam>(string id, TDeleteParam reqParam, HttpConfig config, CancellationToken ct) where TDeleteParam : DeleteParam
        {
            return ExecuteDelete<TDeleteParam>(this.ReqUri, id, reqParam, config, ct);
        }

        /// <summary>
        /// The query string comes from reqParam.ToDict(). On success, Data is set to the id that
        /// was passed in, not to anything read from the response body.
        /// </summary>
        protected Task<ApiEventArgs<string>> ExecuteDelete<TDeleteParam>(string uri, string id, TDeleteParam reqParam, HttpConfig config, CancellationToken ct) where TDeleteParam : DeleteParam
        {
            return this.Execute(config, ct, () =>
            {
                Dictionary<string, string> queryParams = reqParam.ToDict();
                string requestUri = $"{uri}/{id}";
                return mHttpService.DeleteAsync(requestUri, queryParams, ct, config);
            }, (HttpResponseMessage httpResponse) =>
            {
                return Task.FromResult(id);
            });
        }
        #endregion Delete API Execution

        #region Load Auth Header
        /// <summary>
        /// When the config needs authentication, stores the auth service's header on
        /// config.AuthHeader for the HTTP service to send. When it does not, the config is left as
        /// it is and the newly constructed result is returned unchanged.
        /// </summary>
        protected async Task<ApiEventArgs> GetAuthHeader(HttpConfig config, CancellationToken ct)
        {
            ApiEventArgs result = new ApiEventArgs();

            try
            {
                if (config.NeedAuthentication)
                {
                    config.AuthHeader = await mAuthService.GetApiAuthHeaderAsync(ct);
                    // A null header is classified by the token: a cancelled token gives a
                    // cancelled result, and anything else gives ApiAuthHeaderNullError.
                    if (config.AuthHeader == null)
                    {
                        if (ct.IsCancellationRequested)
                        {
                            result.SetResultCancelled();
                        }
                        else
                        {
                            D.LogW("[Auth Header null] {0}", Name);
                            result.SetAppErrorResult(ApiErrorCode.ApiAuthHeaderNullError,
                                mErrHelper.GetErrorInfo(ApiErrorCode.ApiAuthHeaderNullError, ErrorType.Developer));
                        }
                    }
                }
            }
            catch (OperationCanceledException opCancelled)
            {
                D.LogD("[Get Auth Header] {0}: {1}", Name, opCancelled.ToString());
                result.SetResultCancelled();
            }
            catch (Exception ex)
            {
                // Also reached when mAuthService is null, because the call above then throws. That
                // case is reported as ApiGetAuthHeaderError.
                D.LogW("[Get Auth Header] {0}: {1}", Name, ex.ToString());
                result.SetAppErrorResult(ApiErrorCode.ApiGetAuthHeaderError,
                    mErrHelper.GetErrorInfo(ApiErrorCode.ApiGetAuthHeaderError, ErrorType.Developer));
            }
            return result;
        }
        #endregion Load Auth Header

        #region API Execution
        /// <summary>
        /// Calls apiFunc once and wraps the response or the failure in a result. It is virtual, so
        /// subclasses can change how the call is made.
        /// </summary>
        protected virtual async Task<ApiEventArgs<HttpResponseMessage>> ExecuteApiCall(HttpConfig config,
            Func<Task<HttpResponseMessage>> apiFunc, CancellationToken ct)
        {
            Log(config.IsVerbose, "[EXEC API BEGIN] {0}", Name);

            ApiEventArgs<HttpResponseMessage> result = new ApiEventArgs<HttpResponseMessage>();

            try
            {
                // Checked before sending, so a token that is already cancelled sends no request.
                ct.ThrowIfCancellationRequested();

                result.Data = await apiFunc();
                // A null response from the HTTP service counts as a failure. Execute then returns
                // before it reaches ProcessResponse.
                if (result.Data == null)
                {
                    result.SetAppErrorResult(ApiErrorCode.ApiResponseNullError,
                        mErrHelper.GetErrorInfo(ApiErrorCode.ApiResponseNullError, ErrorType.Developer));
                }
            }
            catch (OperationCanceledException opCancelled)
            {
                // Passes the token along so that a timeout can be told apart from a cancellation
                // the caller asked for.
                HandleCanceledException(opCancelled, ApiErrorCode.ApiCallCanceledError, result, ct);
            }
            catch (Exception ex)
            {
                // Any other failure is sorted by exception type in HandleException. ApiCallError
                // is the fallback code.
                HandleException(ex, ApiErrorCode.ApiCallError, result);
            }
            finally
            {
                Log(config.IsVerbose, "[EXEC API ENDED] {0}", Name);
            }

            return result;
        }
        #endregion API Execution

        #region Process API Response
        /// <summary>
        /// Turns the HTTP status into an error code. Only 200, 201, 202 and 204 run parseFunc, so
        /// error bodies are never parsed as TApiResponse. Every path returns the result instead of
        /// throwing.
        /// </summary>
        protected virtual async Task<ApiEventArgs<TApiResponse>> ProcessResponse<TApiResponse>(HttpConfig config,
            HttpResponseMessage httpResponse, Func<HttpResponseMessage, Task<TApiResponse>> parseFunc, CancellationToken ct)
        {
            Log(config.IsVerbose, "[PROCESS RESPONSE BEGIN] {0}", Name);

            ApiEventArgs<TApiResponse> result = new ApiEventArgs<TApiResponse>();

            try
            {
                ct.ThrowIfCancellationRequested();

                // Runs before the switch, so the status, and with DEBUG_DETAIL the raw body, is
                // logged whatever the status is.
                await PrintHttpResponseDebugLog(config, httpResponse);

                switch (httpResponse.StatusCode)
                {
                    case HttpStatusCode.OK:
                    case HttpStatusCode.Created:
                    case HttpStatusCode.Accepted:
                    case HttpStatusCode.NoContent:
                        // A success still records the status, with ApiNoneError and no error info,
                        // before Data is filled in.
                        result.SetErrorResults(httpResponse.StatusCode, ApiErrorCode.ApiNoneError, null);
                        result.Data = await parseFunc(httpResponse);
                        break;
                    // These four statuses have their body read as ApiErrorData by
                    // ParseServerError.
                    case HttpStatusCode.BadRequest:
                    case HttpStatusCode.NotFound:
                    case HttpStatusCode.UnsupportedMediaType:
                    case HttpStatusCode.InternalServerError:
                        await ParseServerError(httpResponse, result, ct);
                        break;
                    // The fixed-code statuses in this switch do not read the body.
                    case HttpStatusCode.ServiceUnavailable:
                        result.SetErrorResult(httpResponse.StatusCode,
                            ApiErrorCode.ServiceUnavailable,
                            mErrHelper.GetErrorInfo(ApiErrorCode.ServiceUnavailable, ErrorType.Developer));
                        break;
                    // Execute's retry check depends on this branch producing
                    // ApiOAuthInvalidGrantError for an invalid_grant body.
                    case HttpStatusCode.Unauthorized:
                        await ParseAuthError(httpResponse, result, ct);
                        break;
                    case HttpStatusCode.Forbidden:
                        result.SetErrorResult(httpResponse.StatusCode,
                            ApiErrorCode.ApiResponseForbiddenError,
                            mErrHelper.GetErrorInfo(ApiErrorCode.ApiResponseForbiddenError, ErrorType.Developer));
                        break;
                    case HttpStatusCode.RequestTimeout:
                        result.SetErrorResult(httpResponse.StatusCode,
                            ApiErrorCode.ApiResponseRequestTimeoutError,
                            mErrHelper.GetErrorInfo(ApiErrorCode.ApiResponseRequestTimeoutError, ErrorType.Developer));
                        break;
                    // Covers every status not listed above, for example 409 Conflict or any 3xx,
                    // and records it as ApiResponseUnhandledHttpCodeError.
                    default:
                        result.SetErrorResult(httpResponse.StatusCode,
                            ApiErrorCode.ApiResponseUnhandledHttpCodeError,
                            mErrHelper.GetErrorInfo(ApiErrorCode.ApiResponseUnhandledHttpCodeError, ErrorType.Developer));
                        break;
                }
            }
            catch (OperationCanceledException opCancelled)
            {
                // Here a cancelled token gives a cancelled result. A TaskCanceledException without
                // cancellation gives ApiProcessResponseCanceledError.
                HandleCanceledException(opCancelled, ApiErrorCode.ApiProcessResponseCanceledError, result, ct);
            }
            catch (Exception ex)
            {
                // Includes exceptions thrown by parseFunc, for example when the body cannot be
                // read as TApiResponse.
                HandleException(ex, ApiErrorCode.ApiProcessResponseError, result);
            }
            finally
            {
                Log(config.IsVerbose, "[PROCESS RESPONSE ENDED] {0}", Name);
            }
            return result;
        }

        /// <summary>
        /// Has three outcomes. A parsed body becomes ApiServerResponseError with the server's data
        /// attached. A null parse becomes ApiParseServerFailureNullError. An exception from ReadAs
        /// is logged and becomes ApiParseServerFailureError. The HTTP status is recorded each time.
        /// </summary>
        protected virtual async Task ParseServerError(HttpResponseMessage httpResponse, ApiEventArgs result, CancellationToken ct)
        {
            try
            {
                ApiErrorData errData = await httpResponse.Content.ReadAs<ApiErrorData>(ct);

                if (errData == null)
                {
                    result.SetErrorResult(httpResponse.StatusCode,
                        ApiErrorCode.ApiParseServerFailureNullError,
                        mErrHelper.GetErrorInfo(ApiErrorCode.ApiParseServerFailureNullError, ErrorType.Developer));
                    return;
                }

                result.SetErrorData(httpResponse.StatusCode, ApiErrorCode.ApiServerResponseError, errData);
            }
            catch (Exception ex)
            {
                D.LogC(ex.ToString());
                result.SetErrorResult(httpResponse.StatusCode,
                    ApiErrorCode.ApiParseServerFailureError,
                    mErrHelper.GetErrorInfo(ApiErrorCode.ApiParseServerFailureError, ErrorType.Developer));
            }
        }

        /// <summary>
        /// Reads the 401 body as an OAuth error and turns its error string into a specific
        /// ApiErrorCode. A null body gives ApiAuthParsingError, and a read exception gives
        /// ApiAuthUnexpectedParsingError.
        /// </summary>
        protected virtual async Task ParseAuthError(HttpResponseMessage httpResponse, ApiEventArgs result, CancellationToken ct)
        {
            try
            {
                OAuth.OAuthError errData = await httpResponse.Content.ReadAs<OAuth.OAuthError>(ct);

                if (errData != null)
                {
                    MILEZOAuthError errorType = MILEZOAuthError.unknown;
                    // The return value is ignored. The match ignores case, so "INVALID_GRANT"
                    // matches invalid_grant. If parsing fails, the out value becomes the enum's
                    // zero value, which replaces the unknown set on the line above.
                    Enum.TryParse(errData.Error, true, out errorType);

                    // Any enum member without a case below, including unknown, keeps this code.
                    ApiErrorCode errorCode = ApiErrorCode.ApiOAuthUnknownError;
                    switch (errorType)
                    {
                        case MILEZOAuthError.invalid_request:
                            errorCode = ApiErrorCode.ApiOAuthInvalidRequestError;
                            break;
                        case MILEZOAuthError.invalid_client:
                            errorCode = ApiErrorCode.ApiOAuthInvalidClientError;
                            break;
                        case MILEZOAuthError.invalid_grant:
                            errorCode = ApiErrorCode.ApiOAuthInvalidGrantError;
                            break;
                        case MILEZOAuthError.unauthorized_client:
                            errorCode = ApiErrorCode.ApiOAuthUnauthorizedClientError;
                            break;
                        case MILEZOAuthError.unsupported_grant_type:
                            errorCode = ApiErrorCode.ApiOAuthUnsupportedGrantTypeError;
                            break;
                        case MILEZOAuthError.invalid_scope:
                            errorCode = ApiErrorCode.ApiOAuthInvalidScopeError;
                            break;
                    }

                    ErrorInfo err = new ErrorInfo();
                    err = mErrHelper.GetErrorInfo(errorCode, ErrorType.Developer);
                    // Without an ErrorDescription from the server, the helper's stock message for
                    // the mapped code is used.
                    if (string.IsNullOrEmpty(errData.ErrorDescription))
                    {
                        result.SetErrorResult(httpResponse.StatusCode, errorCode, err);
                        return;
                    }

                    // The server's text replaces only the message. The code stays the one mapped
                    // above.
                    err.Message = errData.ErrorDescription;
                    result.SetErrorResult(httpResponse.StatusCode, errorCode, err);
                    return;
                }
                // Reached only when the body parsed to null.
                result.SetErrorResult(httpResponse.StatusCode,
                    ApiErrorCode.ApiAuthParsingError,
                    mErrHelper.GetErrorInfo(ApiErrorCode.ApiAuthParsingError, ErrorType.Developer));
            }
            catch (Exception ex)
            {
                // The exception is logged, and the HTTP status is still recorded with the error
                // code.
                D.LogC(ex.ToString());
                result.SetErrorResult(httpResponse.StatusCode,
                        ApiErrorCode.ApiAuthUnexpectedParsingError,
                        mErrHelper.GetErrorInfo(ApiErrorCode.ApiAuthUnexpectedParsingError, ErrorType.Developer));
            }
        }
        #endregion Process API Response

        #region API Exception Handler
        /// <summary>
        /// Logs the exception, then offers it to the three specific handlers in turn. The first
        /// handler that matches sets isHandled, and the later ones skip it. An exception none of
        /// them match gets the caller's generalCode. For example, an HttpRequestException with no
        /// inner WebException falls through to ApiCallError when called from ExecuteApiCall.
        /// </summary>
        protected void HandleException(Exception ex, ApiErrorCode generalCode, ApiEventArgs result)
        {
            bool isHandled = false;
            if (!isHandled)
            {
                // The NewLine puts the exception text on its own line, below the tag.
                D.LogC("[EXCEPTION] {0}: {1}", Name, Environment.NewLine + ex?.ToString());

                // Debugger.Break is called for any exception type other than WebException and
                // HttpRequestException.
                if (!(ex is WebException || ex is HttpRequestException))
                {
                    Debugger.Break();
                }

                this.HandleHttpRequestException(ex, result, ref isHandled);
                this.HandleOutOfMemoryException(ex, result, ref isHandled);
                this.HandleWebException(ex, result, ref isHandled);

                if (!isHandled)
                {
                    result.SetAppErrorResult(generalCode,
                        mErrHelper.GetErrorInfo(generalCode, ErrorType.Developer));
                }
            }
        }

        /// <summary>
        /// Handles only an HttpRequestException that wraps a WebException. If that WebException
        /// carries an HTTP response, the response's status is recorded with ServiceUnavailable. A
        /// ConnectFailure records ConnectionToServerError through SetAppErrorResult, which takes no
        /// status. Any other WebException status leaves isHandled false.
        /// </summary>
        private void HandleHttpRequestException(Exception ex, ApiEventArgs result, ref bool isHandled)
        {
            if (!isHandled && ex is HttpRequestException)
            {
                WebException innerEx = ex.InnerException as WebException;
                if (innerEx != null)
                {
                    if (innerEx.Response is HttpWebResponse)
                    {
                        isHandled = true;
                        HttpWebResponse errResponse = innerEx.Response as HttpWebResponse;
                        result.SetErrorResult(errResponse.StatusCode,
                            ApiErrorCode.ServiceUnavailable,
                            mErrHelper.GetErrorInfo(ApiErrorCode.ServiceUnavailable, ErrorType.Developer));
                        return;
                    }

                    if (innerEx.Status == WebExceptionStatus.ConnectFailure)
                    {
                        isHandled = true;
                        ErrorInfo err = mErrHelper.GetErrorInfo(ApiErrorCode.ConnectionToServerError, ErrorType.Developer);
                        result.SetAppErrorResult(ApiErrorCode.ConnectionToServerError, err);
                    }
                }
            }
        }

        /// <summary>
        /// A TaskCanceledException while the token is not cancelled becomes errCode, for example
        /// ApiCallCanceledError. A cancelled token, or any other OperationCanceledException, gives
        /// a cancelled result. A null ex leaves the result unchanged.
        /// </summary>
        protected void HandleCanceledException(OperationCanceledException ex, ApiErrorCode errCode, ApiEventArgs result, CancellationToken token)
        {
            // TaskCanceledException inherits from OperationCanceledException and it indicates a timeout
            if (ex is TaskCanceledException)
            {
                D.LogW("[CANCELLED] {0} - {1}", Name, ex.Message);
                if (token.IsCancellationRequested)
                {
                    result.SetResultCancelled();
                }
                else
                {
                    result.SetAppErrorResult(errCode, mErrHelper.GetErrorInfo(errCode, ErrorType.Developer));
                }
            }
            else if (ex != null)
            {
                D.LogW("[CANCELLED] {0} - {1}", Name, ex.Message);
                result.SetResultCancelled();
            }
        }

        /// <summary>
        /// Records ApiOutOfMemoryError through SetExceptionResult rather than SetAppErrorResult.
        /// </summary>
        protected void HandleOutOfMemoryException(Exception ex, ApiEventArgs result, ref bool isHandled)
        {
            if (!isHandled && ex is OutOfMemoryException)
            {
                result.SetExceptionResult(ApiErrorCode.ApiOutOfMemoryError,
                    mErrHelper.GetErrorInfo(ApiErrorCode.ApiOutOfMemoryError, ErrorType.Developer));
                isHandled = true;
            }
        }

        /// <summary>
        /// Sets ApiCallNetworkError first. An attached HTTP response, if any, is only logged, with
        /// its status and body text. The using blocks dispose the response and its stream after
        /// reading. isHandled is set whether or not a response was present.
        /// </summary>
        protected void HandleWebException(Exception ex, ApiEventArgs result, ref bool isHandled)
        {
            if (!isHandled && ex is WebException)
            {
                WebException webEx = ex as WebException;

                result.SetExceptionResult(ApiErrorCode.ApiCallNetworkError,
                    mErrHelper.GetErrorInfo(ApiErrorCode.ApiCallNetworkError, ErrorType.Developer));

                if (webEx.Response != null)
                {
                    using (WebResponse response = webEx.Response)
                    {
                        HttpWebResponse httpResponse = response as HttpWebResponse;
                        if (httpResponse != null)
                        {
                            D.LogC("Error code: {0}", httpResponse.StatusCode);
                            using (Stream data = response.GetResponseStream())
                            using (StreamReader reader = new StreamReader(data))
                            {
                                string text = reader.ReadToEnd();
                                D.LogC(text);
                            }
                        }
                    }
                }
                isHandled = true;
            }
        }
        #endregion API Exception Handler

        #region Debug Helper
        /// <summary>
        /// Logs the serialized request body only when DEBUG and DEBUG_DETAIL are both on.
        /// </summary>
        protected void PrintPutAndPostDebugLog(HttpConfig config, string content)
        {
            if (DEBUG && DEBUG_DETAIL)
            {
                Log(config.IsVerbose, "[REQUEST] {0}: {1}", Name, content);
            }
        }

        /// <summary>
        /// Any failure while reading the body is swallowed, so debug logging never changes how the
        /// response is processed.
        /// </summary>
        protected async Task PrintHttpResponseDebugLog(HttpConfig config, HttpResponseMessage httpResponse)
        {
            if (DEBUG)
            {
                Log(config.IsVerbose, "[STATUS CODE] {0}: {1}", Name, httpResponse.StatusCode);

                if (DEBUG_DETAIL)
                {
                    try
                    {
                        // Reads the same content that parseFunc or the error parsers read
                        // afterwards.
                        string responeStr = await httpResponse.Content.ReadAsStringAsync();
                        Log(config.IsVerbose, "[RESPONSE] {0}:\n {1}", Name, responeStr);
                    }
                    catch (Exception)
                    { }
                }
            }
        }

        /// <summary>
        /// All pipeline begin and end markers go through here, so the config's IsVerbose flag
        /// chooses between D.LogV and D.LogD with the same format and arguments.
        /// </summary>
        protected void Log(bool isVerbose, string message, params object[] args)
        {
            if (isVerbose)
            {
                D.LogV(message, args);
            }
            else
            {
                D.LogD(message, args);
            }
        }
        #endregion Debug Helper
    }
}
