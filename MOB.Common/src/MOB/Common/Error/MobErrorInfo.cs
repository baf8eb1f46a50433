/*
 * Error entry serialized as a data contract under the names code, message, errtype and strcode.
 * Assigning a new Code rebuilds StrCode from it.
 */
using System;
using System.Runtime.Serialization;

namespace MOB.Common.Error
{
    [DataContract]
    public class MobErrorInfo
    {
        public MobErrorInfo()
        {
            Type = MobErrorType.NotDefined;
            Message = string.Empty;
        }

        public MobErrorInfo(int code, string message, MobErrorType type = MobErrorType.Error)
        {
            Code = code;
            Message = message;
            Type = type;
        }

        private int mCode = 0;
        [DataMember(Name = "code")]
        public int Code
        {
            get
            {
                return mCode;
            }
            // StrCode is rebuilt only when the value actually changes. Because mCode starts at 0,
            // assigning 0 to a fresh instance leaves StrCode as it was.
            set
            {
                if (mCode != value)
                {
                    mCode = value;
                    StrCode = GetStrErrorCode();
                }
            }
        }

        [DataMember(Name = "message")]
        public string Message { get; set; }

        [DataMember(Name="errtype")]
        public MobErrorType Type { get; set; }
        [DataMember(Name = "strcode")]
        public string StrCode { get; set; }

        /// <summary>
        /// X6 gives at least six uppercase hex digits: code 255 becomes "E0000FF", and -1 becomes
        /// "EFFFFFFFF".
        /// </summary>
        public string GetStrErrorCode()
        {
            return string.Format("E{0:X6}", Code);
        }

        public override string ToString()
        {
            return string.Format(@"[{0}:{1}:{2}:{3}]", StrCode, Code, Type, Message);
        }
    }
}
