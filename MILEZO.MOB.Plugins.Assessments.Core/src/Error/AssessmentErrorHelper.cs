/*
 * Gives assessment error codes their messages from this plugin's string resources. The constructor
 * registers the shared core and core error helpers as parents of this helper.
 */
using MILEZO.MOB.Core.Error;
using MILEZO.MOB.Error;
using MILEZO.MOB.Plugins.Assessments.Core.Resources;
using MILEZO.Shared.Core;
using MILEZO.Shared.Core.Error;
using System;

namespace MILEZO.MOB.Plugins.Assessments.Core.Error
{
    public class AssessmentErrorHelper : BaseMilezoErrorHelper
    {
        public override PlatformType ErrorPlatform => PlatformType.Mobile;

        public override int Plugin => 10;

        public AssessmentErrorHelper() : base()
        {
            ParentErrorHelper.Add(new SharedCoreErrorHelper());
            ParentErrorHelper.Add(new CoreErrorHelper());
        }

        public override string GetOwnErrorMessage(string name)
        {
            return AssessmentStrings.ResourceManager.GetString(name);
        }

        /// <summary>
        /// Converts a numeric code to its AssessmentErrorCode name and looks up the string under
        /// that name. A value not defined in the enum never reaches the resources and yields an
        /// empty string.
        /// </summary>
        public override string GetOwnErrorMessageFromEnumValue(int value)
        {
            if (Enum.IsDefined(typeof(AssessmentErrorCode), value))
            {
                var enumName = ((AssessmentErrorCode)value).ToString();
                return GetOwnErrorMessage(enumName);
            }
            return string.Empty;
        }
    }
}
