using System.Text.RegularExpressions;
using MILEZO.Shared.Core.Error;

namespace MILEZO.Shared.Core.Validator
{
    /// <summary>
    /// Email string validator.
    /// </summary>
    public class EmailValidator : IStringInputValidator
    {
        #region Members

        /// <summary>
        /// Email Address
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Maximum length
        /// </summary>
        public int MaxLength { get; set; }

        /// <summary>
        /// Valid Email Pattern
        /// </summary>
        private static readonly string VALID_EMAIL_PATTERN = @"\A(?:[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?)\Z";

        /// <summary>
        /// Allow Empty Email
        /// </summary>
        private bool mIsAllowEmpty;

        /// <summary>
        /// Core Validator Error Helper
        /// </summary>
        private readonly BaseErrorHelper mErrorHelper = new SharedCoreErrorHelper();

        #endregion Members

        #region Constructor

        /// <summary>
        /// Email string validator constructor.
        /// </summary>
        /// <param name="allowEmpty">Flag to allow empty as valid email</param>
        public EmailValidator(bool allowEmpty = false)
        {
            // The 100-character default applies before the pattern check; callers may change
            // MaxLength afterwards.
            this.MaxLength = 100;
            this.mIsAllowEmpty = allowEmpty;
        }

        #endregion Constructor

        /// <summary>
        /// Validate string as valid email string.
        /// </summary>
        public ErrorInfo Validate()
        {
            // Empty passes only when allowed; otherwise null or empty falls through to the
            // invalid-format error.
            if (string.IsNullOrEmpty(this.Value) && this.mIsAllowEmpty)
            {
                return null;
            }
            else if (!string.IsNullOrEmpty(this.Value))
            {
                // The length check runs before the regex, so overlong input reports
                // ExceedMaxLength rather than a format error.
                if (this.Value.Length > this.MaxLength)
                {
                    return this.mErrorHelper.GetErrorInfo(SharedCoreErrorCode.ExceedMaxLength, ErrorType.Error);
                }
                else if (Regex.IsMatch(this.Value, VALID_EMAIL_PATTERN, RegexOptions.IgnoreCase))
                {
                    return null;
                }
            }
            // Reached for disallowed empty input and for pattern mismatches alike.
            return this.mErrorHelper.GetErrorInfo(SharedCoreErrorCode.InvalidEmailFormat, ErrorType.Error);
        }
    }
}
