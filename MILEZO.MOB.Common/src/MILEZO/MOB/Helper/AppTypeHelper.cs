using MILEZO.MOB.Common;
using MILEZO.Shared.Core.Enums;
using MOB.Common.Error;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Helper
{
    public static class AppTypeHelper
    {
        /// <summary>
        /// Only MILEZOPoultry counts as the MILEZO app, and any other value gives false.
        /// </summary>
        public static bool IsMILEZOApp()
        {
            switch (AppConstants.APP_TYPE)
            {
                case AppConstants.AppType.MILEZOPoultry:
                    return true;
                case AppConstants.AppType.BFNPoultry:
                default:
                    return false;
            }
        }

        public static bool IsBFNApp()
        {
            switch (AppConstants.APP_TYPE)
            {
                case AppConstants.AppType.BFNPoultry:
                    return true;
                case AppConstants.AppType.MILEZOPoultry:
                default:
                    return false;
            }
        }

        /// <summary>
        /// A value other than the two known types falls back to SiteMode.MILEZOPoultry.
        /// </summary>
        public static SiteMode GetAppSiteMode()
        {
            switch (AppConstants.APP_TYPE)
            {
                case AppConstants.AppType.MILEZOPoultry:
                    return SiteMode.MILEZOPoultry;
                case AppConstants.AppType.BFNPoultry:
                    return SiteMode.BFNPoultry;
            }
            return SiteMode.MILEZOPoultry;
        }
    }
}
