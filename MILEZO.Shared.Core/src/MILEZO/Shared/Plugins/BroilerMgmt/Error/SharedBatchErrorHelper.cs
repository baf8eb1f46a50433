using MILEZO.Shared.Core;
using MILEZO.Shared.Core.Error;
using MILEZO.Shared.Core.Resources;
using MILEZO.Shared.Plugins.ProductionMgmt.Error;
using System;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Error
{
    /// <summary>
    /// Batch Plugin Error Helper Class for Shared Libraries.
    /// </summary>
    public class SharedBatchErrorHelper : BaseErrorHelper
    {
        /// <summary>
        /// Contructor.
        /// Add Shared Production and Core Plugin Error Helpers.
        /// </summary>
        public SharedBatchErrorHelper()
        {
            // Production is registered ahead of core, the same order as in the layer helper.
            this.ParentErrorHelper.Add(new SharedProductionErrorHelper());
            // Core codes are chained too, so batch callers can resolve core errors.
            this.ParentErrorHelper.Add(new SharedCoreErrorHelper());
        }

        #region BaseErrorHelper

        /// <summary>
        /// Specifies the error platform for this error code.
        /// </summary>
        public override PlatformType ErrorPlatform
        {
            // Shared platform; batch codes are told apart by the plugin id.
            get { return PlatformType.Shared; }
        }

        /// <summary>
        /// Specifies the plugin id for this error code.
        /// </summary>
        public override int Plugin
        {
            // Plugin id 6 must not collide with other helpers.
            get { return 6; }
        }

        /// <summary>
        /// Gets the error message for the specified error code.
        /// </summary>
        /// <param name="name">Name of the error code, for which we need the error message.</param>
        public override string GetOwnErrorMessage(string name)
        {
            // Returns null if the resource name is not found.
            return Resource.ResourceManager.GetString(name);
        }

        /// <summary>
        /// Gets the error message for the specified error code enum value.
        /// </summary>
        /// <param name="value">Enum value of the error code, for which we need the error message.</param>
        public override string GetOwnErrorMessageFromEnumValue(int value)
        {
            // Undefined batch values return an empty string.
            if (Enum.IsDefined(typeof(SharedBatchErrorCode), value))
            {
                SharedBatchErrorCode errorCode = (SharedBatchErrorCode)value;
                // The enum member name is used as resource key, so renames must be mirrored in the
                // resources.
                return this.GetOwnErrorMessage(errorCode.ToString());
            }
            return string.Empty;
        }

        #endregion BaseErrorHelper
    }
}
