/*
 * Collects MobErrorInfo entries and exposes the first entry's Type, Code, Message and StrCode as
 * shortcuts. When the list is empty these fall back to NotDefined, 0 or an empty string. Every
 * constructor creates the Errors list, so it is never null after construction. ToString writes
 * every entry, not just the first. An Exception can be attached alongside the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace MOB.Common.Error
{
    public class MobErrorData
    {
        public MobErrorData()
        {
            Errors = new List<MobErrorInfo>();
        }

        public MobErrorData(MobErrorInfo errInfo) : this()
        {
            Errors.Add(errInfo);
        }

        /// <summary>
        /// AddRange copies the entries into the new list, so later changes to the passed list do
        /// not affect Errors.
        /// </summary>
        public MobErrorData(List<MobErrorInfo> errInfos) : this()
        {
            Errors.AddRange(errInfos);
        }

        public MobErrorType Type
        {
            get
            {
                MobErrorInfo mobError = FirstError;
                if (mobError == null)
                    return MobErrorType.NotDefined;
                return mobError.Type;
            }
        }

        public int Code
        {
            get
            {
                MobErrorInfo mobError = FirstError;
                if (mobError == null)
                    return 0;
                return mobError.Code;
            }
        }

        public string Message
        {
            get
            {
                MobErrorInfo mobError = FirstError;
                if (mobError == null)
                    return string.Empty;
                return mobError.Message;

            }
        }

        public string StrCode
        {
            get
            {
                MobErrorInfo mobError = FirstError;
                if (mobError == null)
                    return string.Empty;
                return mobError.StrCode;
            }
        }

        /// <summary>
        /// Index 0 is the entry all the shortcut properties report; null when the list is empty.
        /// </summary>
        public MobErrorInfo FirstError
        {
            get
            {
                if (Errors != null && Errors.Count > 0)
                    return Errors[0];
                else
                    return null;
            }
        }

        public List<MobErrorInfo> Errors { get; private set; }
        public Exception Exception { get; set; }

        /// <summary>
        /// Output Format, one line per error
        /// [STRCODE:CODE:TYPE:MESSAGE]
        /// </summary>
        public override string ToString()
        {
            // A newline goes before every entry except the first, so there is no trailing newline,
            // and an empty list gives an empty string. For example, codes 1 and 2 of type Error
            // give "[E000001:1:Error:a]" and "[E000002:2:Error:b]" on two lines.
            var sb = new StringBuilder();
            var i = 0;
            foreach (var errInfo in Errors)
            {
                if (i != 0)
                    sb.AppendLine();
                sb.Append(String.Format("[{0}:{1}:{2}:{3}]", errInfo.StrCode, errInfo.Code, errInfo.Type, errInfo.Message));
                i++;
            }
            return sb.ToString();
        }
    }
}
