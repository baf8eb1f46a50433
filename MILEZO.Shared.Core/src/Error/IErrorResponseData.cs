/*
 * Response body contract carrying any number of ErrorInfo entries as Errors.
 */
using System.Collections.Generic;

namespace MILEZO.Shared.Core.Error
{
    public interface IErrorResponseData
    {
        List<ErrorInfo> Errors { get; }
    }
}
