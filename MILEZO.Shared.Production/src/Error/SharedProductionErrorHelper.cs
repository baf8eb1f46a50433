/*
 * Error helper for the shared production plugin: reports the Shared platform and plugin number 9,
 * chains the core helper as its parent, and looks up messages in the Production resources by
 * error-code name.
 */
using MILEZO.Shared.Core;
using MILEZO.Shared.Core.Error;
using MILEZO.Shared.Production.Resources;
using System;

namespace MILEZO.Shared.Production.Error
{
	public class SharedProductionErrorHelper : BaseErrorHelper
	{
		public override PlatformType ErrorPlatform
		{
			get { return PlatformType.Shared; }
		}

		public override int Plugin
		{
			get { return 9; }
		}

		public SharedProductionErrorHelper () : base ()
		{
			ParentErrorHelper.Add (new SharedCoreErrorHelper ());
		}

		public override string GetOwnErrorMessage (String name)
		{
            return Resources.Resources.ResourceManager.GetString(name);
		}

		public override String GetOwnErrorMessageFromEnumValue (int value)
        {
            // Unknown values return an empty string. Decimal and hex codes differ: 101 resolves to
            // ObjectAlreadyExists, but 0x101 (257) resolves to InvalidHouse.
            if (Enum.IsDefined (typeof (SharedProuctionErrorCode), value)) {
				SharedProuctionErrorCode error = (SharedProuctionErrorCode)value;
				return GetOwnErrorMessage (error.ToString ());
			}

			return string.Empty;
		}
	}
}
