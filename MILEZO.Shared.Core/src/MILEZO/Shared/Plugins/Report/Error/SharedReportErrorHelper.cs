using MILEZO.Shared.Core;
using MILEZO.Shared.Core.Error;
using MILEZO.Shared.Core.Resources;
using System;

namespace MILEZO.Shared.Plugins.Report.Error
{
    /// <summary>
    /// Report Plugin Error Helper Class for Shared Libraries.
    /// </summary>
    public class SharedReportErrorHelper : BaseErrorHelper
    {
        /// <summary>
        /// Contructor.
        /// Add Shared Core Plugin Error Helper.
        /// </summary>
        public SharedReportErrorHelper()
        {
            // Registers the core helper as parent so shared core codes resolve through the report
            // helper.
            this.ParentErrorHelper.Add(new SharedCoreErrorHelper());
        }

        #region BaseErrorHelper

        /// <summary>
        /// Specifies the error platform for this error code.
        /// </summary>
        public override PlatformType ErrorPlatform
        {
            // Shared platform, as for every helper here; the plugin id is what distinguishes the
            // report codes.
            get { return PlatformType.Shared; }
        }

        /// <summary>
        /// Specifies the plugin id for this error code.
        /// </summary>
        public override int Plugin
        {
            // Plugin id 8 must not collide with any other helper's id.
            get { return 8; }
        }

        /// <summary>
        /// Gets the error message for the specified error code.
        /// </summary>
        /// <param name="name">Name of the error code, for which we need the error message.</param>
        public override string GetOwnErrorMessage(string name)
        {
            // Looks up the message by resource name and returns null when no entry matches.
            return Resource.ResourceManager.GetString(name);
        }

        /// <summary>
        /// Gets the error message for the specified error code enum value.
        /// </summary>
        /// <param name="value">Enum value of the error code, for which we need the error message.</param>
        public override string GetOwnErrorMessageFromEnumValue(int value)
        {
            // Undefined values return an empty string, never throw, so callers must treat empty as
            // not found.
            if (Enum.IsDefined(typeof(SharedReportErrorCode), value))
            {
                SharedReportErrorCode errorCode = (SharedReportErrorCode)value;
                // The resource key is the enum member name, so enum renames must be mirrored in
                // the resources.
                return this.GetOwnErrorMessage(errorCode.ToString());
            }
            return string.Empty;
        }

        #endregion BaseErrorHelper
    }
}
