/*
 * Supplies error messages for the silo plugin, which identifies itself as plugin 5 on the mobile
 * platform. Messages are looked up by name in the plugin's string resources. A numeric code is
 * first checked against SiloMngtErrorCode and converted to its enum name. The constructor
 * registers the shared-core helper and then the core helper as parents.
 */
using MILEZO.MOB.Core.Error;
using MILEZO.MOB.Error;
using MILEZO.Shared.Core;
using MILEZO.Shared.Core.Error;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.Error
{
    public class SiloMngtErrorHelper : BaseMilezoErrorHelper
    {
        #region Properties
        public override PlatformType ErrorPlatform => PlatformType.Mobile;
        public override int Plugin => 5;
        #endregion

        #region Constructor and Initialization
        public SiloMngtErrorHelper() : base()
        {
            ParentErrorHelper.Add(new SharedCoreErrorHelper());
            ParentErrorHelper.Add(new CoreErrorHelper());
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Get Own Plugin Error Message based on name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public override string GetOwnErrorMessage(string name)
        {
            // ResourceManager.GetString returns null when no resource has that name, so this
            // method can return null.
            var errorMessage = Resources.SiloMngtStrings.ResourceManager.GetString(name);
            return errorMessage;
        }

        /// <summary>
        /// Get Own Plugin Error Message based on value
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public override string GetOwnErrorMessageFromEnumValue(int value)
        {
            // An undefined code returns an empty string without any lookup. For example, -1000
            // maps to INVALID_CALL and is looked up under that name, while -999 returns empty.
            if (!System.Enum.IsDefined(typeof(SiloMngtErrorCode), value)) return string.Empty;

            var errorMessage = (SiloMngtErrorCode)value;

            return GetOwnErrorMessage(errorMessage.ToString());
        }
        #endregion

    }
}
