/*
 * Resolves error messages for the mobile Main plugin. In its constructor it adds the shared core,
 * shared main, shared batch and mobile core error helpers to the base class's parent helper list.
 * Its own messages are read from the MainStrings resources by name.
 */
using MILEZO.MOB.Error;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.Shared.Core;
using MILEZO.Shared.Core.Error;
using MILEZO.Shared.Plugins.BroilerMgmt.Error;
using MILEZO.Shared.Plugins.Main.Error;
using System;

namespace MILEZO.MOB.Plugins.Main.Core.Error
{

    public class MainErrorHelper : BaseMilezoErrorHelper
    {
        public override PlatformType ErrorPlatform => PlatformType.Mobile;
        public override int Plugin => 3;
       

        public MainErrorHelper() : base()
        {
            //add error helper here
            ParentErrorHelper.Add(new SharedCoreErrorHelper());
            ParentErrorHelper.Add(new SharedMainErrorHelper());
            ParentErrorHelper.Add(new SharedBatchErrorHelper());
            ParentErrorHelper.Add(new MILEZO.MOB.Core.Error.CoreErrorHelper());
        }

        public override string GetOwnErrorMessage(string name)
        {
            // The error name is the resource key. ResourceManager returns null when no such key
            // exists.
            return MainStrings.ResourceManager.GetString(name);
        }

        public override string GetOwnErrorMessageFromEnumValue(int value)
        {
            // Only values defined in MainErrorCode are looked up, using the enum member's name as
            // the resource key. Any other value yields an empty string.
            if (Enum.IsDefined(typeof(MainErrorCode), value))
            {
                MainErrorCode errorCode = (MainErrorCode)value;
                return this.GetOwnErrorMessage(errorCode.ToString());
            }
            return string.Empty;
        }
    }
}
