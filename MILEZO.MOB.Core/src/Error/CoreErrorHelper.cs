using System;
using MILEZO.Shared.Core;
using MILEZO.MOB.Error;
using MILEZO.Shared.Core.Error;
using MILEZO.MOB.Api.Error;

namespace MILEZO.MOB.Core.Error
{
    /// <summary>
    /// Resolves error messages for the core layer. Lookups it cannot serve itself can go to the
    /// parent helpers added in the constructor.
    /// </summary>
    public class CoreErrorHelper : BaseMilezoErrorHelper
    {
        #region Properties

        /// <summary>
        /// Gets the error platform.
        /// </summary>
        /// <value>The error platform.</value>
        public override PlatformType ErrorPlatform
        {
            get { return PlatformType.Mobile; }
        }

        /// <summary>
        /// Gets the plugin.
        /// </summary>
        /// <value>The plugin.</value>
        public override int Plugin
        {
            // The plugin number is 2 for this layer.
            get { return 2; }
        }
        #endregion Properties

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="T:MILEZO.MOB.Core.Error.CoreErrorHelper"/> class.
        /// </summary>
        public CoreErrorHelper()
        {
            // Adds the shared-core and API error helpers as parents of this one.
            ParentErrorHelper.Add(new SharedCoreErrorHelper());
            ParentErrorHelper.Add(new ApiErrorHelper());
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Gets the own error message by name for current plugin only
        /// </summary>
        /// <returns>The own error message.</returns>
        /// <param name="name">Name.</param>
        public override string GetOwnErrorMessage(string name)
        {
            // Returns null when the current resource culture has no entry with this name.
            return Resources.Strings.ResourceManager.GetString(name);
        }

        /// <summary>
        /// Gets the own error message by message for current plugin only
        /// </summary>
        /// <returns>The own error message from enum value.</returns>
        /// <param name="value">Value.</param>
        public override string GetOwnErrorMessageFromEnumValue(int value)
        {
            // Only values defined in CoreErrorCode are resolved. Any other value yields an empty
            // string, never null, and no resource lookup takes place.
            if(System.Enum.IsDefined(typeof(CoreErrorCode), value)) {
                CoreErrorCode errorCode = (CoreErrorCode)value;
                // The resource key is the enum member's name, so renaming a CoreErrorCode member
                // requires renaming its resource entry.
                return GetOwnErrorMessage(errorCode.ToString());
            } else
            {
                return string.Empty;
            }
        }
        #endregion Public Methods
    }
}
