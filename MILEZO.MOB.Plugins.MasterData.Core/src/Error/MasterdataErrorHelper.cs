/*
 * Supplies error messages for the master-data plugin on the mobile platform. It looks each message
 * up by name in the MasterDataStrings resources, and its constructor registers the shared core and
 * mobile core error helpers as parents.
 */
using MILEZO.MOB.Error;
using MILEZO.Shared.Core;
using MILEZO.Shared.Core.Error;
using System;
using System.Text;

namespace MILEZO.MOB.Plugins.MasterData.Core.Error
{
	public class MasterdataErrorHelper : BaseMilezoErrorHelper
	{
		public override PlatformType ErrorPlatform => PlatformType.Mobile;
		public override int Plugin => 7;

		public MasterdataErrorHelper()
		{
			ParentErrorHelper.Add((IErrorHelper)new SharedCoreErrorHelper());
			ParentErrorHelper.Add((IErrorHelper)new MILEZO.MOB.Core.Error.CoreErrorHelper());
		}

		public override string GetOwnErrorMessage(string name)
		{
			var value = Resources.MasterDataStrings.ResourceManager.GetString(name);
			return value;
		}

		public override string GetOwnErrorMessageFromEnumValue(int value)
		{
			// Codes outside MasterdataErrorCode give an empty string. A defined code uses its enum
			// member name as the resource key, and GetString returns null when that key is absent.
			if (Enum.IsDefined(typeof(MasterdataErrorCode), value))
			{
				var enumValue = (MasterdataErrorCode)value;
				return GetOwnErrorMessage(enumValue.ToString());
			}
			return string.Empty;
		}
	}
}
