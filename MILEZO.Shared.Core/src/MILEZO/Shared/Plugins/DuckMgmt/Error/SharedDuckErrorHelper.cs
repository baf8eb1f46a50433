using MILEZO.Shared.Core;
using MILEZO.Shared.Core.Error;
using MILEZO.Shared.Core.Resources;
using MILEZO.Shared.Plugins.ProductionMgmt.Error;
using System;

namespace MILEZO.Shared.Plugins.DuckMgmt.Error
{
    /// <summary>
    /// Duck Plugin Error Helper Class for Shared Libraries.
    /// </summary>
    public class SharedDuckErrorHelper : BaseErrorHelper
    {
        /// <summary>
        /// Contructor.
        /// Add Shared Production Plugin Error Helper.
        /// </summary>
        public SharedDuckErrorHelper()
        {
            // Production is the only parent, so core codes are not chained through this helper.
            this.ParentErrorHelper.Add(new SharedProductionErrorHelper());
        }

        #region BaseErrorHelper

        /// <summary>
        /// Specifies the error platform for this error code.
        /// </summary>
        public override PlatformType ErrorPlatform
        {
            // Shared platform; duck codes differ by plugin id only.
            get { return PlatformType.Shared; }
        }

        /// <summary>
        /// Specifies the plugin id for this error code.
        /// </summary>
        public override int Plugin
        {
            // Plugin id 11 must stay unique among helpers.
            get { return 11; }
        }

        /// <summary>
        /// Gets the error message for the specified error code.
        /// </summary>
        /// <param name="name">Name of the error code, for which we need the error message.</param>
        public override string GetOwnErrorMessage(string name)
        {
            // Null comes back for resource names that do not exist.
            return Resource.ResourceManager.GetString(name);
        }

        /// <summary>
        /// Gets the error message for the specified error code enum value.
        /// </summary>
        /// <param name="value">Enum value of the error code, for which we need the error message.</param>
        public override string GetOwnErrorMessageFromEnumValue(int value)
        {
            // Values outside the duck enum give an empty string.
            if (Enum.IsDefined(typeof(SharedDuckErrorCode), value))
            {
                SharedDuckErrorCode errorCode = (SharedDuckErrorCode)value;
                // Message lookup depends on the enum member name matching a resource entry.
                return this.GetOwnErrorMessage(errorCode.ToString());
            }
            return string.Empty;
        }

        #endregion BaseErrorHelper
    }
}
