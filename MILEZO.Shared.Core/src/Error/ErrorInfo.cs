/*
 * Serializable error record carrying a numeric code, its hex text form, a message and an error
 * type, exposed under short lowercase names in the data contract.
 */
using System.Runtime.Serialization;

namespace MILEZO.Shared.Core.Error
{
    [DataContract]
    public class ErrorInfo
    {
        private int mCode;

        [DataMember(Name = "code")]
        public int Code
        {
            get
            {
                return mCode;
            }

            set
            {
                // StrCode is recomputed only when the code actually changes; assigning the value
                // already held leaves StrCode as it was.
                if (mCode != value)
                {
                    mCode = value;
                    this.StrCode = GetStrErrorCode();
                }
            }
        }

        [DataMember(Name = "message")]
        public string Message { get; set; }

        [DataMember(Name = "errtype")]
        public ErrorType Type { get; set; }

        [DataMember(Name = "strcode")]
        public string StrCode { get; set; }

        public ErrorInfo()
        {
            this.Type = ErrorType.NotDefined;
            this.Message = string.Empty;
        }

        public ErrorInfo(int code, string message, ErrorType type = ErrorType.Error)
        {
            this.Code = code;
            this.Message = message;
            this.Type = type;
        }

        public string GetStrErrorCode()
        {
            // Formats the code as E plus at least six uppercase hex digits: 2109445 is 0x203005,
            // giving E203005, where the last three digits hold the enum value and the two before
            // them the plugin.
            return string.Format("{0}{1}", "E", this.Code.ToString("X6"));
        }

        public override string ToString()
        {
            return string.Format("[{0}:{1}:{2}:{3}]", this.StrCode, this.Code, this.Type, this.Message);
        }
    }
}
