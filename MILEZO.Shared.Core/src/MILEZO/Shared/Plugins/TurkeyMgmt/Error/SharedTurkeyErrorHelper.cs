using MILEZO.Shared.Core;
using MILEZO.Shared.Core.Error;
using MILEZO.Shared.Core.Resources;
using MILEZO.Shared.Plugins.ProductionMgmt.Error;
using System;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Error
{
    /// <summary>
    /// Turkey Plugin Error Helper Class for Shared Libraries.
    /// </summary>
    public class SharedTurkeyErrorHelper : BaseErrorHelper
    {
        /// <summary>
        /// Contructor.
        /// Add Shared Production Plugin Error Helper.
        /// </summary>
        public SharedTurkeyErrorHelper()
        {
            // Parent helpers registered here are consulted alongside this one, so production codes
            // resolve through this helper as well.
            this.ParentErrorHelper.Add(new SharedProductionErrorHelper());
        }

        #region BaseErrorHelper

        /// <summary>
        /// Specifies the error platform for this error code.
        /// </summary>
        public override PlatformType ErrorPlatform
        {
            // All helpers in this library report the Shared platform; only the plugin id tells
            // them apart.
            get { return PlatformType.Shared; }
        }

        /// <summary>
        /// Specifies the plugin id for this error code.
        /// </summary>
        public override int Plugin
        {
            // Plugin id 10 must stay unique among the shared helpers, since it identifies which
            // enum a code belongs to.
            get { return 10; }
        }

        /// <summary>
        /// Gets the error message for the specified error code.
        /// </summary>
        /// <param name="name">Name of the error code, for which we need the error message.</param>
        public override string GetOwnErrorMessage(string name)
        {
            // Returns null when the resource has no entry of that name; callers get no fallback
            // text here.
            return Resource.ResourceManager.GetString(name);
        }

        /// <summary>
        /// Gets the error message for the specified error code enum value.
        /// </summary>
        /// <param name="value">Enum value of the error code, for which we need the error message.</param>
        public override string GetOwnErrorMessageFromEnumValue(int value)
        {
            // Values outside the enum yield an empty string rather than an exception, so unknown
            // codes degrade quietly.
            if (Enum.IsDefined(typeof(SharedTurkeyErrorCode), value))
            {
                SharedTurkeyErrorCode errorCode = (SharedTurkeyErrorCode)value;
                // The enum member name doubles as the resource key, so renaming a member breaks
                // its message lookup.
                return this.GetOwnErrorMessage(errorCode.ToString());
            }
            return string.Empty;
        }

        #endregion BaseErrorHelper
    }
}
