/*
 * Turns mobile API error codes into localized text taken from the ApiStrings resources, and
 * registers a shared core helper as its parent.
 */
using MILEZO.MOB.Error;
using MILEZO.Shared.Core;
using MILEZO.Shared.Core.Error;
using MILEZO.MOB.Api.Resources;
using System;

namespace MILEZO.MOB.Api.Error
{
    public class ApiErrorHelper : BaseMilezoErrorHelper
    {
        public ApiErrorHelper()
        {
            // Adds the shared core helper to the inherited ParentErrorHelper collection at
            // construction.
            ParentErrorHelper.Add(new SharedCoreErrorHelper());
        }

        public override PlatformType ErrorPlatform => PlatformType.Mobile;

        public override int Plugin => 0;

        public override string GetOwnErrorMessage(string name)
        {
            return ApiStrings.ResourceManager.GetString(name);
        }

        public override string GetOwnErrorMessageFromEnumValue(int value)
        {
            // Only values defined in ApiErrorCode are looked up, using the member's name as the
            // resource key; any other int returns an empty string. A defined member with no
            // matching resource entry gets null from ResourceManager.GetString.
            if (Enum.IsDefined(typeof(ApiErrorCode), value))
            {
                var temp = (ApiErrorCode)Enum.ToObject(typeof(ApiErrorCode), value);
                return GetOwnErrorMessage(temp.ToString());
            }
            else
                return string.Empty;
        }
    }
}
