using MILEZO.Shared.Core;
using MILEZO.Shared.Core.Error;
using MILEZO.Shared.Core.Resources;
using System;

namespace MILEZO.Shared.Plugins.Main.Error
{
    /// <summary>
    /// Main Plugin Error Helper Class for Shared Libraries.
    /// </summary>
    public class SharedMainErrorHelper : BaseErrorHelper
    {
        /// <summary>
        /// Contructor.
        /// Add Shared Core Plugin Error Helper.
        /// </summary>
        public SharedMainErrorHelper()
        {
            // The core helper is added as parent so core codes are also resolvable from the main
            // plugin.
            this.ParentErrorHelper.Add(new SharedCoreErrorHelper());
        }

        #region BaseErrorHelper

        /// <summary>
        /// Specifies the error platform for this error code.
        /// </summary>
        public override PlatformType ErrorPlatform
        {
            // Shared platform; uniqueness comes from the plugin id below.
            get { return PlatformType.Shared; }
        }

        /// <summary>
        /// Specifies the plugin id for this error code.
        /// </summary>
        public override int Plugin
        {
            // Plugin id 1 must stay distinct from the other helpers' ids.
            get { return 1; }
        }

        /// <summary>
        /// Gets the error message for the specified error code.
        /// </summary>
        /// <param name="name">Name of the error code, for which we need the error message.</param>
        public override string GetOwnErrorMessage(string name)
        {
            // Resource lookup by name; a missing entry yields null.
            return Resource.ResourceManager.GetString(name);
        }

        /// <summary>
        /// Gets the error message for the specified error code enum value.
        /// </summary>
        /// <param name="value">Enum value of the error code, for which we need the error message.</param>
        public override string GetOwnErrorMessageFromEnumValue(int value)
        {
            // Codes outside the main enum give an empty string instead of an error.
            if (Enum.IsDefined(typeof(SharedMainErrorCode), value))
            {
                SharedMainErrorCode errorCode = (SharedMainErrorCode)value;
                // Renaming an enum member changes the resource key used for its message.
                return this.GetOwnErrorMessage(errorCode.ToString());
            }
            return string.Empty;
        }

        #endregion BaseErrorHelper
    }
}
