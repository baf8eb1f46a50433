/*
 * Supplies the data layer's own error messages for a mobile-platform error helper, looking texts
 * up by name in the data resource strings and turning numeric codes into DataErrorCode names
 * first; the shared core and API helpers are added to ParentErrorHelper when it is built.
 */
using MILEZO.MOB.Api.Error;
using MILEZO.MOB.Error;
using MILEZO.Shared.Core;
using MILEZO.Shared.Core.Error;
using MOB.Common.Data.Helper;
using System;
using System.Text;
using Date = MILEZO.MOB.Data;

namespace MILEZO.MOB.Data.Error
{
    public class DataErrorHelper : BaseMilezoErrorHelper
    {
        public override PlatformType ErrorPlatform { get { return PlatformType.Mobile; } }
        public override int Plugin { get { return 1; } }

        public DataErrorHelper()
        {
            this.ParentErrorHelper.Add(new SharedCoreErrorHelper());
            this.ParentErrorHelper.Add(new ApiErrorHelper());
        }

        public override string GetOwnErrorMessage(string name)
        {
            return Resources.DataStrings.ResourceManager.GetString(name);
        }

        public override string GetOwnErrorMessageFromEnumValue(int value)
        {
            // A value not defined in DataErrorCode skips the resource lookup and yields
            // String.Empty.
            if (Enum.IsDefined(typeof(DataErrorCode), value))
            {
                DataErrorCode error = (DataErrorCode)value;
                return this.GetOwnErrorMessage(error.ToString());
            }

            return String.Empty;
        }
    }
}
