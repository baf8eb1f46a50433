/*
 * Error helper for the shared core library, reporting platform Shared with plugin 0 and reading
 * messages from the shared Resource class by enum member name.
 */
using MILEZO.Shared.Core.Resources;
using System;

namespace MILEZO.Shared.Core.Error
{
    public class SharedCoreErrorHelper : BaseErrorHelper
    {
        public override PlatformType ErrorPlatform => PlatformType.Shared;
        public override int Plugin => 0;
        public override string GetOwnErrorMessage(string name)
        {
            // ResourceManager.GetString returns null for a name with no entry, which
            // BaseErrorHelper treats like an empty string before trying its parents.
            return Resource.ResourceManager.GetString(name);
        }

        public override string GetOwnErrorMessageFromEnumValue(int value)
        {
            // Numbers not defined in SharedCoreErrorCode return an empty string so the base class
            // moves on to its parent helpers.
            if (Enum.IsDefined(typeof(SharedCoreErrorCode), value))
            {
                var enumValue = (SharedCoreErrorCode)value;
                return GetOwnErrorMessage(enumValue.ToString());
            }
            return string.Empty;
        }
    }
}
