using System;
using MILEZO.Shared.Core.Error;
using MILEZO.Shared.Core.Resources;
namespace MILEZO.Shared.Core.Validator
{
    /// <summary>
    /// Base class for validating a required object value.
    /// </summary>
    public class BaseObjectValidator : IObjectInputValidator
    {
        #region Members

        /// <summary>
        /// Object Value
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Input Validation Error Message
        /// </summary>
        private ErrorInfo mErrorInfo;

        #endregion Members

        #region Constructor

        /// <summary>
        /// Base Validator Error Helper
        /// </summary>
        private readonly BaseErrorHelper mErrorHelper = new SharedCoreErrorHelper();

        /// <summary>
        /// Base on-the-fly String-based required validator.
        /// </summary>
        /// <param name="propertyName">Property Name</param>
        public BaseObjectValidator(string propertyName)
        {
            // A single shared error instance is reused for every failure of this validator.
            this.mErrorInfo = this.mErrorHelper.GetErrorInfo<SharedCoreErrorCode>(SharedCoreErrorCode.PropertyInvalid, ErrorType.Error);
            mErrorInfo.Message = string.Format(Resource.PropertyInvalid, propertyName);
        }

        #endregion Constructor

        /// <summary>
        /// Validates an on-the-fly input.
        /// </summary>
        public virtual ErrorInfo Validate()
        {
            // Only null or empty fails; whitespace-only text passes.
            if (string.IsNullOrEmpty(this.Value))
                return this.mErrorInfo;

            return null;
        }
    }
}
