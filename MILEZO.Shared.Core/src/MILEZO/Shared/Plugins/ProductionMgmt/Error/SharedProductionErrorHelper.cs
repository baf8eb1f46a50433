using MILEZO.Shared.Core;
using MILEZO.Shared.Core.Error;
using MILEZO.Shared.Core.Resources;
using System;

namespace MILEZO.Shared.Plugins.ProductionMgmt.Error
{
    /// <summary>
    /// Production Plugin Error Helper Class for Shared Libraries.
    /// </summary>
    public class SharedProductionErrorHelper : BaseErrorHelper
    {
        #region BaseErrorHelper

        /// <summary>
        /// Specifies the error platform for this error code.
        /// </summary>
        public override PlatformType ErrorPlatform
        {
            // This helper adds no parents; only its own production codes are resolved.
            get { return PlatformType.Shared; }
        }

        /// <summary>
        /// Specifies the plugin id for this error code.
        /// </summary>
        public override int Plugin
        {
            // Plugin id 9; turkey, duck, layer and batch helpers reuse this helper as a parent.
            get { return 9; }
        }

        /// <summary>
        /// Gets the error message for the specified error code.
        /// </summary>
        /// <param name="name">Name of the error code, for which we need the error message.</param>
        public override string GetOwnErrorMessage(string name)
        {
            // Returns null if the named resource is absent.
            return Resource.ResourceManager.GetString(name);
        }

        /// <summary>
        /// Gets the error message for the specified error code enum value.
        /// </summary>
        /// <param name="value">Enum value of the error code, for which we need the error message.</param>
        public override string GetOwnErrorMessageFromEnumValue(int value)
        {
            // Values not defined in the production enum give an empty string.
            if (Enum.IsDefined(typeof(SharedProductionErrorCode), value))
            {
                SharedProductionErrorCode errorCode = (SharedProductionErrorCode)value;
                // Member name is used as resource key, so names and resource entries must match
                // exactly.
                return this.GetOwnErrorMessage(errorCode.ToString());
            }
            return string.Empty;
        }

        #endregion BaseErrorHelper
    }
}
