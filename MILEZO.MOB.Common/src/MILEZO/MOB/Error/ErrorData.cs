/*
 * Holds a list of error infos and exposes the first one's type, code, message and string code as
 * its own; an empty list yields Error, 0 and empty strings.
 */
using MILEZO.Shared.Core.Error;
using MOB.Common.Error;
using System;
using System.Collections.Generic;
using System.Text;

namespace MILEZO.MOB.Error
{
    public class ErrorData : IErrorResponseData
    {
        public ErrorType Type => FirstError?.Type ?? ErrorType.Error;
        public int Code => FirstError?.Code ?? 0;
        public string Message => FirstError?.Message ?? string.Empty;
        public string StrCode => FirstError?.StrCode ?? string.Empty;

        public ErrorInfo FirstError => (Errors != null && Errors.Count > 0) ? Errors[0] : null;

        public Exception Exception { get; set; }
        public List<ErrorInfo> Errors { get; private set; }

        public ErrorData()
        {
            Errors = new List<ErrorInfo>();
        }

        public ErrorData(ErrorInfo errInfo)
            :this()
        {
            Errors.Add(errInfo);
        }

        /// <summary>
        /// A null list makes AddRange throw ArgumentNullException.
        /// </summary>
        public ErrorData(List<ErrorInfo> errInfos)
            : this()
        {
            Errors.AddRange(errInfos);
        }

        /// <summary>
        /// Writes one bracketed entry per error as [StrCode:Code:Type:Message], with a line break
        /// only between entries; no errors gives an empty string.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            int i = 0;
            foreach (ErrorInfo error in Errors)
            {
                if (i != 0) builder.AppendLine();
                builder.Append($"[{error.StrCode}:{error.Code}:{error.Type}:{error.Message}]");
                ++i;
            }

            return builder.ToString();
        }
    }
}
