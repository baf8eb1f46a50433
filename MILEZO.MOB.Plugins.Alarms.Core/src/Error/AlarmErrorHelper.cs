/*
 * Supplies alarm error messages for the mobile platform under plugin number 6, with the
 * shared-core and core helpers added as parents. Own messages come from the alarm string
 * resources, keyed by the AlarmErrorCode member name; a value outside that enum yields an empty
 * string.
 */
using MILEZO.MOB.Error;
using MILEZO.Shared.Core;
using MILEZO.Shared.Core.Error;
using MILEZO.MOB.Core.Error;
using MILEZO.MOB.Plugins.Alarms.Core.Resources;

// ReSharper disable once CheckNamespace
namespace MILEZO.MOB.Plugins.Alarms.Core.Error
{
	public class AlarmErrorHelper : BaseMilezoErrorHelper
	{
		public override PlatformType ErrorPlatform => PlatformType.Mobile;
		public override int Plugin => 6;

		public AlarmErrorHelper() 
		{
			ParentErrorHelper.Add(new SharedCoreErrorHelper());
			ParentErrorHelper.Add(new CoreErrorHelper());
		}
		
		public override string GetOwnErrorMessage(string name)
		{
			return AlarmStrings.ResourceManager.GetString(name);
		}

		public override string GetOwnErrorMessageFromEnumValue(int value)
		{
			if (typeof(AlarmErrorCode).IsEnumDefined(value))
			{
				var e = (AlarmErrorCode) value;
				return GetOwnErrorMessage(e.ToString());
			}

			return string.Empty;
		}
	}
}
