/*
 * Carries the error list of a failed response; the constructor starts it empty so Errors is not
 * null until replaced.
 */
using MILEZO.Shared.Core.Error;
using System.Collections.Generic;

namespace MILEZO.MOB.Api.Error
{
    public class ApiErrorData : IErrorResponseData
    {
        public ApiErrorData()
        {
            Errors = new List<ErrorInfo>();
        }

        public List<ErrorInfo> Errors { set; get; }
    }
}
