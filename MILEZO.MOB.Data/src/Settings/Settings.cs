/*
 * Keys for application settings: selection, user, sync timing, tokens, demo state, server and
 * database versions, push token and result view type. An empty enum follows for database settings.
 */
namespace MILEZO.MOB.Data.Settings
{
    public enum ApplicationSettingType
    {
        /// <summary>
        /// Values are implicit from 0 in declaration order, so SelectedOrganization is 0 and
        /// DemoFileVersion is 25. Inserting a member shifts every value after it.
        /// </summary>
        SelectedOrganization,
        SelectedFarm,
        SelectedParentFarm,
        SelectedFarmTimezoneId,
        SelectedFarmCountryId,

        SwitchFarmRequired,
        EssentialDataLoaded,

        UserId,
        UserUnitSystem,

        ConnectionDetectionInterval,
        SynchronizationInterval,

        LastSyncGetTime,

        TokenIssued,
        TokenExpires,
        TokenExpiredGraceTime,

        AccessToken,
        RefreshToken,

        KeepSignedIn,

        IsDemo,
        LastDemoLoadedTime,

        ServerVersion,
        DatabaseVersion,

        PushTokenTick,

        ServerUrl,

        AssessmentResultViewType,

        DemoFileVersion,
    }

    /// <summary>
    /// Keys of DatabaseSettings, one per setting property (the names must match).
    /// </summary>
    public enum DatabaseSettingType
    {
    }
}
