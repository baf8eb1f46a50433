using MILEZO.Shared.Core;
using MILEZO.Shared.Core.Error;
using MILEZO.Shared.Core.Resources;
using MILEZO.Shared.Plugins.ProductionMgmt.Error;
using System;

namespace MILEZO.Shared.Plugins.FeedMgmt.Error
{
    /// <summary>
    /// FeedMaterial Plugin Error Helper Class for Shared Libraries.
    /// </summary>
    public class SharedFeedErrorHelper : BaseErrorHelper
    {
        /// <summary>
        /// Contructor.
        /// Add Shared Core Plugin Error Helper.
        /// </summary>
        public SharedFeedErrorHelper()
        {
            // Only the core helper is added, although the production namespace is imported;
            // production codes are not chained here.
            this.ParentErrorHelper.Add(new SharedCoreErrorHelper());
        }

        #region BaseErrorHelper

        /// <summary>
        /// Specifies the error platform for this error code.
        /// </summary>
        public override PlatformType ErrorPlatform
        {
            // Shared platform; feed codes are identified by the plugin id.
            get { return PlatformType.Shared; }
        }

        /// <summary>
        /// Specifies the plugin id for this error code.
        /// </summary>
        public override int Plugin
        {
            // Plugin id 13 must stay unique across helpers.
            get { return 13; }
        }

        /// <summary>
        /// Gets the error message for the specified error code.
        /// </summary>
        /// <param name="name">Name of the error code, for which we need the error message.</param>
        public override string GetOwnErrorMessage(string name)
        {
            // A name without a resource entry returns null.
            return Resource.ResourceManager.GetString(name);
        }

        /// <summary>
        /// Gets the error message for the specified error code enum value.
        /// </summary>
        /// <param name="value">Enum value of the error code, for which we need the error message.</param>
        public override string GetOwnErrorMessageFromEnumValue(int value)
        {
            // Undefined feed values produce an empty string, not an exception.
            if (Enum.IsDefined(typeof(SharedFeedErrorCode), value))
            {
                SharedFeedErrorCode errorCode = (SharedFeedErrorCode)value;
                // The resource key is the enum member name, so the two must match.
                return this.GetOwnErrorMessage(errorCode.ToString());
            }
            return string.Empty;
        }

        #endregion BaseErrorHelper
    }
}
