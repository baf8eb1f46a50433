/*
 * Error codes the main plugin reports for location, user profile and farm-switch failures.
 */
namespace MILEZO.MOB.Plugins.Main.Core.Error
{
    public enum MainErrorCode
    {
        LocationListEmptyError,

        UserProfileUnsyncChangesError,
        UserProfileGetDataFailed,

        FarmSelectionSwitchingConnectionError,
    }
}
