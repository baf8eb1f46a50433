/*
 * Records the platform and the build type once at startup in static properties that the rest of
 * the app can read.
 */
namespace MILEZO.MOB.Common
{
    public static class ApplicationInfo
    {
        public static AppBuildType BuildType { get; set; }
        public static Platform Platform { get; set; }

        /// <summary>
        /// Platform is always stored. BuildType is set only for Debug, Beta and Release, so
        /// BuildFromLocal, Emulator or Test leave it at its previous value, which is Debug if it
        /// was never set.
        /// </summary>
        public static void Initialize(Platform platform, AppBuildType buildType)
        {
            Platform = platform;

            switch (buildType)
            {
                case AppBuildType.Debug:
                    SetDebugMode();
                    break;
                case AppBuildType.Beta:
                    SetBetaMode();
                    break;
                case AppBuildType.Release:
                    SetReleaseMode();
                    break;
            }
        }

        static void SetDebugMode()
        {
            BuildType = AppBuildType.Debug;
        }

        static void SetBetaMode()
        {
            BuildType = AppBuildType.Beta;
        }

        static void SetReleaseMode()
        {
            BuildType = AppBuildType.Release;
        }
    }
}
