/*
 * Defines the event arguments that carry an API call's outcome: a ResultState, the HTTP status, an
 * API error code and a list of ErrorInfo entries, with a generic subclass that adds a typed
 * payload. The Set methods overwrite these fields together so they stay consistent. Paths that
 * take no status from the caller set StatusCode to NotImplemented. The copy constructor shares the
 * source's ErrData instance instead of cloning it.
 */
using System;
using System.Collections.Generic;
using System.Net;
using MILEZO.MOB.Api.Error;
using MILEZO.MOB.Common;
using MILEZO.Shared.Core.Error;
using MOB.Common.Data;

namespace MILEZO.MOB.Api
{
    /// <summary>
    /// Adds a typed Data payload; the copy constructor copies the result fields but leaves Data at
    /// its default.
    /// </summary>
    public class ApiEventArgs<T> : ApiEventArgs
    {
        public T Data { get; set; }

        public ApiEventArgs() { }

        public ApiEventArgs(ApiEventArgs args) : base(args) { }
    }

	public class ApiEventArgs : EventArgs
    {
        #region Properties

        public ResultState State { get; protected set; }
        public HttpStatusCode StatusCode { get; protected set; }

        // API error
        public ApiErrorCode ErrCode { get; protected set; }

        public ApiErrorData ErrData { get; protected set; }

        public bool IsSuccess { get { return State == ResultState.Success; } }
        public bool IsCancelled { get { return State == ResultState.Cancelled; } }
        public bool HasError { get { return State == ResultState.Error; } }
        #endregion

        /// <summary>
        /// ErrCode is not assigned here, unlike the ResultState constructor.
        /// </summary>
        public ApiEventArgs()
        {
            StatusCode = HttpStatusCode.NotImplemented;
            State = ResultState.Success;
            ErrData = new ApiErrorData();
        }

        public ApiEventArgs(ResultState result)
        {
            StatusCode = HttpStatusCode.NotImplemented;
            State = result;
            ErrCode = ApiErrorCode.ApiNoneError;
            ErrData = new ApiErrorData();
        }

        protected ApiEventArgs(ResultState result, ApiErrorCode errorCode, ApiErrorData errData)
        {
            StatusCode = HttpStatusCode.NotImplemented;
            State = result;
            ErrCode = errorCode;
            ErrData = errData;
        }

        /// <summary>
        /// ErrData is copied by reference, so clearing Errors on either object empties the list for
        /// both.
        /// </summary>
        public ApiEventArgs(ApiEventArgs args)
        {
            State = args.State;
            StatusCode = args.StatusCode;
            ErrCode = args.ErrCode;
            ErrData = args.ErrData;
        }

        public override string ToString()
        {
			return string.Format("[ApiEventArgs: State={0}, ErrCode={1}, StatusCode={2}]", State, ErrCode, StatusCode);
        }

        #region Public Methods

		public void SetResultCancelled()
		{
			StatusCode = HttpStatusCode.NotImplemented;
			State = ResultState.Cancelled;
			ErrCode = ApiErrorCode.ApiNoneError;
			ErrData.Errors.Clear();
		}

		/// <summary>
		/// NotImplemented is not one of the success statuses in SetErrorResults, so this always
		/// yields an Error state.
		/// </summary>
		public void SetAppErrorResult(ApiErrorCode code, ErrorInfo errorInfo)
		{
			SetErrorResult(HttpStatusCode.NotImplemented, code, errorInfo);
		}

		public void SetErrorResult(HttpStatusCode status, ApiErrorCode code = ApiErrorCode.ApiNoneError, ErrorInfo errorInfo = null)
        {
            // A null errorInfo gives an empty list, so the resulting error carries no entries.
            var errors = new List<ErrorInfo>();
            if (errorInfo != null)
            {
                errors.Add(errorInfo);
            }

            SetErrorResults(status, code, errors);
        }

		public void SetErrorResults(HttpStatusCode status, ApiErrorCode code = ApiErrorCode.ApiNoneError, List<ErrorInfo> errorInfos = null)
		{
			StatusCode = status;

			// Only 200, 201, 202 and 204 count as success; for example, 404 with two infos gives
			// State Error, ErrCode code and Errors holding both.
			if (status == HttpStatusCode.OK
			    || status == HttpStatusCode.Created
			    || status == HttpStatusCode.Accepted
			    || status == HttpStatusCode.NoContent)
			{
				State = ResultState.Success;
				ErrCode = ApiErrorCode.ApiNoneError;
				// On success the old error data is replaced, not cleared, so any shared instance
				// keeps its entries.
				ErrData = new ApiErrorData();
			}
			else
			{
				State = ResultState.Error;
				ErrCode = code;
				// On error the existing list is reused after clearing.
				ErrData.Errors.Clear();
				if (errorInfos != null)
				{
					ErrData.Errors.AddRange(errorInfos);
				}
			}
		}

        public void SetErrorData(HttpStatusCode status, ApiErrorCode code = ApiErrorCode.ApiNoneError, ApiErrorData errData = null)
        {
            StatusCode = status;
            ErrCode = code;
            ErrData = errData;
			// State follows the code alone, so status 500 with ApiNoneError still reports Success;
			// ErrData takes whatever is passed, including null.
			State = code == ApiErrorCode.ApiNoneError ? ResultState.Success : ResultState.Error;
        }

        public void SetExceptionResult(ApiErrorCode code, ErrorInfo errorInfo = null)
        {
			// A single info is wrapped in a one-item list; null passes through as no list.
			SetExceptionResult(code, errorInfo == null ? null : new List<ErrorInfo> { errorInfo });
        }

        public void SetExceptionResult(ApiErrorCode code, List<ErrorInfo> errorInfos)
        {
			StatusCode = HttpStatusCode.NotImplemented;
			State = ResultState.Error;
            ErrCode = code;
			// A fresh ErrData is always created, so earlier errors are dropped.
			ErrData = new ApiErrorData();
			if (errorInfos != null)
			{
				ErrData.Errors.AddRange(errorInfos);
			}
        }

        #endregion
    }
}
