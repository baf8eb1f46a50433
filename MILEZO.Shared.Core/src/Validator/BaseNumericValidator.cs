using MILEZO.Shared.Core.Error;
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Validator
{
    /// <summary>
    /// Base class for validating numeric type.
    /// </summary>
    public class BaseNumericValidator : INumericInputValidator
    {
        #region Members

        /// <summary>
        /// Numeric Value
        /// </summary>
        public decimal? Value { get; set; }

        /// <summary>
        /// Minimum Value
        /// </summary>
        public decimal Min { get; set; }

        /// <summary>
        /// Maximum Value
        /// </summary>
        public decimal Max { get; set; }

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
        /// Base on-the-fly Numeric validator.
        /// </summary>
        /// <param name="propertyName">Property Name</param>
        public BaseNumericValidator(string propertyName)
        {
            this.mPropertyName = propertyName;
        }

        #endregion Constructor

        /// <summary>
        /// Validates an on-the-fly input.
        /// </summary>
        public virtual ErrorInfo Validate()
        {
            // Negatives are rejected as invalid before the range check, so a negative Min never
            // admits negative values.
            if (!this.Value.HasValue || this.Value.Value < 0)
            {
                // Null or negative input yields PropertyInvalid, not out-of-range.
                ErrorInfo errorInfo = this.mErrorHelper.GetErrorInfo(SharedCoreErrorCode.PropertyInvalid, ErrorType.Error);
                errorInfo.Message = string.Format(Resource.PropertyInvalid, this.mPropertyName);
                return errorInfo;
            }

            // Both bounds are inclusive. Min and Max default to 0, so unless they are set, only 0
            // passes.
            if (this.Value.Value < this.Min || this.Value.Value > this.Max)
            {
                // A new error object is built for each call, unlike the enum and object
                // validators.
                ErrorInfo errorInfo = this.mErrorHelper.GetErrorInfo(SharedCoreErrorCode.PropertyOutOfRange, ErrorType.Error);
                errorInfo.Message = string.Format(Resource.PropertyOutOfRange, this.mPropertyName);
                return errorInfo;
            }
            return null;
        }
    }
}
