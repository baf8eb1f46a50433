using MILEZO.Shared.Core;
using MILEZO.Shared.Core.Error;
using MILEZO.Shared.Core.Resources;
using MILEZO.Shared.Plugins.ProductionMgmt.Error;
using System;

namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Error
{
    /// <summary>
    /// Layer Plugin Error Helper Class for Shared Libraries.
    /// </summary>
    public class SharedLayerErrorHelper : BaseErrorHelper
    {
        /// <summary>
        /// Contructor.
        /// Add Shared Production and Core Plugin Error Helpers.
        /// </summary>
        public SharedLayerErrorHelper()
        {
            // Production is added before core, so it comes first in the parent list.
            this.ParentErrorHelper.Add(new SharedProductionErrorHelper());
            // Core codes are also reachable, unlike the turkey and duck helpers, which add only
            // production.
            this.ParentErrorHelper.Add(new SharedCoreErrorHelper());
        }

        #region BaseErrorHelper

        /// <summary>
        /// Specifies the error platform for this error code.
        /// </summary>
        public override PlatformType ErrorPlatform
        {
            // Shared platform; the plugin id separates layer codes from the rest.
            get { return PlatformType.Shared; }
        }

        /// <summary>
        /// Specifies the plugin id for this error code.
        /// </summary>
        public override int Plugin
        {
            // Plugin id 14 must remain unique among helpers.
            get { return 14; }
        }

        /// <summary>
        /// Gets the error message for the specified error code.
        /// </summary>
        /// <param name="name">Name of the error code, for which we need the error message.</param>
        public override string GetOwnErrorMessage(string name)
        {
            // Null is returned for names with no resource entry.
            return Resource.ResourceManager.GetString(name);
        }

        /// <summary>
        /// Gets the error message for the specified error code enum value.
        /// </summary>
        /// <param name="value">Enum value of the error code, for which we need the error message.</param>
        public override string GetOwnErrorMessageFromEnumValue(int value)
        {
            // Undefined layer values fall through to an empty string.
            if (Enum.IsDefined(typeof(SharedLayerErrorCode), value))
            {
                SharedLayerErrorCode errorCode = (SharedLayerErrorCode)value;
                // The enum member name is the resource key, so both must be kept in step.
                return this.GetOwnErrorMessage(errorCode.ToString());
            }
            return string.Empty;
        }

        #endregion BaseErrorHelper
    }
}
