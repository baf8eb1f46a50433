/*
 * Resolves error messages for the houses plugin from its resource strings, registering three
 * shared error helpers as parents. Enum values are checked against HousesErrorCode and turned into
 * resource keys by name.
 */
using MILEZO.MOB.Error;
using MILEZO.Shared.Core.Error;
using MILEZO.Shared.Core;
using MILEZO.MOB.Core.Error;
using MILEZO.Shared.Plugins.Main.Error;
using MILEZO.MOB.Plugins.Houses.Core.Resources;

namespace MILEZO.MOB.Plugins.Houses.Core.Error
{
    public class HousesErrorHelper : BaseMilezoErrorHelper
    {
        public override PlatformType ErrorPlatform => PlatformType.Mobile;

        public override int Plugin => 3;

        public HousesErrorHelper()
        {
            // Parents are added in this order: shared core, shared main, then mobile core.
            ParentErrorHelper.Add(new SharedCoreErrorHelper());
            ParentErrorHelper.Add(new SharedMainErrorHelper());

            ParentErrorHelper.Add(new CoreErrorHelper());
        }

        public override string GetOwnErrorMessage(string name)
        {
            // ResourceManager.GetString returns null when no resource has this name.
            return HousesStrings.ResourceManager.GetString(name);
        }

        public override string GetOwnErrorMessageFromEnumValue(int value)
        {
            // An int outside HousesErrorCode yields an empty string instead of a lookup.
            if (System.Enum.IsDefined(typeof(HousesErrorCode), value))
            {
                var errorCode = (HousesErrorCode)value;
                // The enum member's name is the resource key.
                return GetOwnErrorMessage(errorCode.ToString());
            }
            else
            {
                return string.Empty;
            }
        }
    }
}
