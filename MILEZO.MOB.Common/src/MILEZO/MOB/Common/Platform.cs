/*
 * Enums for the running platform and the kind of build; Unknown and Debug are their default
 * values.
 */
namespace MILEZO.MOB.Common
{
    public enum Platform
    {
        Unknown,
        iOS,
        Android,
    }

    public enum AppBuildType
    {
        Debug,
        Beta,
        Release,
        BuildFromLocal,
        Emulator,
        Test,
    }
}
