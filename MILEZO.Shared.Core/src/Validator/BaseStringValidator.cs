using MILEZO.Shared.Core.Error;
using MILEZO.Shared.Core.Resources;
using System;

namespace MILEZO.Shared.Core.Validator
{
    /// <summary>
    /// Base class for validating string type.
    /// </summary>
    public class BaseStringValidator : IStringInputValidator
    {
        #region Members

        /// <summary>
        /// String Value
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Maximum length
        /// </summary>
        public int MaxLength { get; set; }

        /// <summary>
        /// Base Validator Error Helper
        /// </summary>
        private readonly BaseErrorHelper mErrorHelper = new SharedCoreErrorHelper();

        /// <summary>
        /// Property Name
        /// </summary>
        private string mPropertyName;

        #endregion Members

        #region Constructor

        /// <summary>
        /// Base on-the-fly String-based validator.
        /// </summary>
        /// <param name="propertyName">Property Name</param>
        public BaseStringValidator(string propertyName)
        {
            this.mPropertyName = propertyName;
        }

        #endregion Constructor

        /// <summary>
        /// Validates an on-the-fly input.
        /// </summary>
        public virtual ErrorInfo Validate()
        {
            // Null and empty take the PropertyEmpty branch; length is checked only for non-empty
            // text.
            if (!string.IsNullOrEmpty(this.Value))
            {
                // MaxLength defaults to 0, so every non-empty value fails until a limit is set.
                // The limit is inclusive: with MaxLength 5, "abcde" passes.
                if (this.Value.Length <= this.MaxLength)
                    return null;
                else
                    return this.mErrorHelper.GetErrorInfo(SharedCoreErrorCode.ExceedMaxLength, ErrorType.Error);
            }
            else
            {
                // The message is rewritten to name the property.
                ErrorInfo errorInfo = this.mErrorHelper.GetErrorInfo(SharedCoreErrorCode.PropertyEmpty, ErrorType.Error);
                errorInfo.Message = string.Format(Resource.PropertyEmpty, mPropertyName);
                return errorInfo;
            }
        }
    }

    /// <summary>
    /// Base class for validating string type without whitespace.
    /// </summary>
    public class BaseStringWhitespaceValidator : BaseStringValidator
    {
        #region Members

        /// <summary>
        /// Base Validator Error Helper
        /// </summary>
        private readonly BaseErrorHelper mErrorHelper = new SharedCoreErrorHelper();

        /// <summary>
        /// Property Name
        /// </summary>
        private string mPropertyName;

        #endregion Members

        #region Constructor

        /// <summary>
        /// Base on-the-fly String-based validator.
        /// </summary>
        /// <param name="propertyName">Property Name</param>
        public BaseStringWhitespaceValidator(string propertyName)
            : base(propertyName)
        {
            // This class keeps its own copy of the name because the base field is private.
            this.mPropertyName = propertyName;
        }

        #endregion Constructor

        /// <summary>
        /// Validates an on-the-fly input.
        /// </summary>
        public override ErrorInfo Validate()
        {
            // TrimStart catches whitespace-only input such as "   ", which the base check alone
            // would accept. The null-conditional returns null for a null Value, which also counts
            // as empty.
            if (string.IsNullOrEmpty(this.Value?.TrimStart()))
            {
                ErrorInfo errorInfo = this.mErrorHelper.GetErrorInfo(SharedCoreErrorCode.PropertyEmpty, ErrorType.Error);
                errorInfo.Message = string.Format(Resource.PropertyEmpty, mPropertyName);
                return errorInfo;
            }
            // Non-blank input then gets the base length check, which measures the untrimmed
            // length, so leading spaces count toward MaxLength.
            return base.Validate();
        }
    }

    /// <summary>
    /// Base class for validating Long Tick type.
    /// </summary>
    public class BaseTickValidator : IDateInputValidator
    {
        #region Members

        /// <summary>
        /// Tick Value
        /// </summary>
        public long? Value { get; set; }

        /// <summary>
        /// Minimum Value
        /// </summary>
        public long Min { get; set; }

        /// <summary>
        /// Maximum Value
        /// </summary>
        public long Max { get; set; }

        /// <summary>
        /// Base Validator Error Helper
        /// </summary>
        protected readonly BaseErrorHelper mErrorHelper = new SharedCoreErrorHelper();

        /// <summary>
        /// Property Name
        /// </summary>
        protected string mPropertyName = string.Empty;

        #endregion Members

        #region Constructor

        /// <summary>
        /// Base on-the-fly Long-based validator.
        /// </summary>
        /// <param name="propertyName">Property Name</param>
        public BaseTickValidator(string propertyName)
        {
            this.mPropertyName = propertyName;
        }

        #endregion Constructor

        /// <summary>
        /// Validates an on-the-fly input.
        /// </summary>
        public virtual ErrorInfo Validate()
        {
            // Zero and negative ticks are invalid, so the tick value 0 is always rejected
            // regardless of Min.
            if (this.Value == null || this.Value <= 0)
            {
                ErrorInfo errorInfo = this.mErrorHelper.GetErrorInfo(SharedCoreErrorCode.PropertyInvalid, ErrorType.Error);
                errorInfo.Message = string.Format(Resource.PropertyInvalid, this.mPropertyName);
                return errorInfo;
            }

            // Bounds are inclusive; Min and Max default to 0, so any positive value is out of
            // range unless they are set.
            if (this.Value < this.Min || this.Value > this.Max)
            {
                ErrorInfo errorInfo = this.mErrorHelper.GetErrorInfo(SharedCoreErrorCode.PropertyOutOfRange, ErrorType.Error);
                errorInfo.Message = string.Format(Resource.PropertyOutOfRange, this.mPropertyName);
                return errorInfo;
            }
            return null;
        }
    }
}
