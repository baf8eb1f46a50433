using MILEZO.Shared.Core;
using MILEZO.Shared.Core.Error;
using MILEZO.Shared.Core.Resources;
using System;

namespace MILEZO.Shared.Plugins.Finance.Error
{
    /// <summary>
    /// Financial Plugin Error Helper Class for Shared Libraries.
    /// </summary>
    public class SharedFinancialErrorHelper : BaseErrorHelper
    {
        /// <summary>
        /// Contructor.
        /// Add Shared Core Plugin Error Helper.
        /// </summary>
        public SharedFinancialErrorHelper()
        {
            // The core helper is the only parent, so core codes resolve through the finance
            // helper.
            this.ParentErrorHelper.Add(new SharedCoreErrorHelper());
        }

        #region BaseErrorHelper

        /// <summary>
        /// Specifies the error platform for this error code.
        /// </summary>
        public override PlatformType ErrorPlatform
        {
            // Shared platform; the plugin id identifies finance codes.
            get { return PlatformType.Shared; }
        }

        /// <summary>
        /// Specifies the plugin id for this error code.
        /// </summary>
        public override int Plugin
        {
            // Plugin id 12 must not be reused by another helper.
            get { return 12; }
        }

        /// <summary>
        /// Gets the error message for the specified error code.
        /// </summary>
        /// <param name="name">Name of the error code, for which we need the error message.</param>
        public override string GetOwnErrorMessage(string name)
        {
            // Missing resource names yield null rather than a default message.
            return Resource.ResourceManager.GetString(name);
        }

        /// <summary>
        /// Gets the error message for the specified error code enum value.
        /// </summary>
        /// <param name="value">Enum value of the error code, for which we need the error message.</param>
        public override string GetOwnErrorMessageFromEnumValue(int value)
        {
            // Values not in the financial enum return an empty string.
            if (Enum.IsDefined(typeof(SharedFinancialErrorCode), value))
            {
                SharedFinancialErrorCode errorCode = (SharedFinancialErrorCode)value;
                // Enum member names double as resource keys; renaming one orphans its message.
                return this.GetOwnErrorMessage(errorCode.ToString());
            }
            return string.Empty;
        }

        #endregion BaseErrorHelper
    }
}
