using MILEZO.Shared.Core.Error;
using MILEZO.Shared.Core.Resources;
using System;

namespace MILEZO.Shared.Core.Validator
{
    /// <summary>
    /// Class to validate Enum type.
    /// </summary>
    public class BaseEnumValidator<T> : IEnumInputValidator
    {
        #region Members

        /// <summary>
        /// ID
        /// </summary>
        public int? Value { get; set; }

        /// <summary>
        /// Input Validation Error Message
        /// </summary>
        private ErrorInfo mErrorInfo;

        /// <summary>
        /// Base Validator Error Helper
        /// </summary>
        private readonly BaseErrorHelper mErrorHelper = new SharedCoreErrorHelper();

        #endregion Members

        #region Constructor

        /// <summary>
        /// Base on-the-fly ID-based validator.
        /// </summary>
        /// <param name="propertyName">Property Name</param>
        public BaseEnumValidator(string propertyName)
        {
            // The error is built once per validator and the same instance is returned on every
            // failed call, so callers mutating it affect later results.
            this.mErrorInfo = this.mErrorHelper.GetErrorInfo<SharedCoreErrorCode>(SharedCoreErrorCode.PropertyInvalid, ErrorType.Error);
            // Overwrites the looked-up message with one naming the property.
            mErrorInfo.Message = string.Format(Resource.PropertyInvalid, propertyName);
        }

        #endregion Constructor

        /// <summary>
        /// Base on-the-fly Data ID-based validator, using Data ID Enum.
        /// </summary>
        public virtual ErrorInfo Validate()
        {
            // Null counts as invalid; any value not defined in T fails. For a flags enum, combined
            // values such as 3 are not defined and therefore fail.
            if (!(this.Value != null && Enum.IsDefined(typeof(T), this.Value)))
                return this.mErrorInfo;
            return null;
        }
    }
}
