/*
 * Brings the core up in a fixed order on a SimpleInjector container, and later takes it down. It
 * creates the schema and loads settings, runs the database upgrade, then records the current
 * version. After that it sets up permissions, the current locale, the plugins and finally the
 * connection manager. Uninitialize releases these again and relies on the fields that Initialize
 * filled in.
 */
using System.Globalization;

using MOB.Common.DB;

using SimpleInjector;

using MILEZO.MOB.Core.Connection;
using MILEZO.MOB.Core.DB;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;

using MILEZO.MOB.Common;
using MILEZO.MOB.Common.Plugins;
using MILEZO.Shared.Core.Data.Language;

namespace MILEZO.MOB.Core
{
    public sealed class CoreInitializer
    {
        #region Member Variables
        Container mContainer;
        ConnectionManager mConnectionManager;
        PluginHost mPluginHost;
        ISyncService mSyncService;
        ApplicationSettings mAppSettings;
        #endregion

        #region Constructors
        /// <summary>
        /// The container must already hold registrations for every type resolved in Initialize.
        /// </summary>
        public CoreInitializer(Container container)
        {
            mContainer = container;
        }
        #endregion

        #region Functions
        public void Initialize()
        {
            // Early initialize.
            IDatabaseService dbService = mContainer.GetInstance<IDatabaseService>();

            mAppSettings = mContainer.GetInstance<ApplicationSettings>();
            // Common tables are created before the CoreApp tables, and settings are loaded only
            // after both exist. The commit makes all of it visible before the upgrade service
            // runs.
            using (DatabaseUnitOfWork uow = dbService.CreateWritable(true))
            {
                DatabaseInitializer.Initialize(uow); // Create Common tables.
                CoreAppDB.InitializeDatabase(uow);   // Create CoreApp tables.
                mAppSettings.Initialize(uow.Db);
                uow.Commit();
            }

            // The upgrade runs between the two units of work, on the schema and settings the first
            // one committed.
            DbUpgradeService upgradeService = mContainer.GetInstance<DbUpgradeService>();
            upgradeService.Upgrade();
            using (DatabaseUnitOfWork uow = dbService.CreateWritable(true))
            {
                // Settings are read again after the upgrade before the version is stamped, so
                // Update writes back the values as they stand after the upgrade.
                mAppSettings.Initialize(uow.Db);
                mAppSettings.DatabaseVersion = AppConstants.DB_VERSION;
                mAppSettings.Update(uow.Db);
                uow.Commit();
            }
            mConnectionManager = mContainer.GetInstance<ConnectionManager>();
            mPluginHost = mContainer.GetInstance<PluginHost>();
            mSyncService = mContainer.GetInstance<ISyncService>();

            // Get Dependency Injection instances.
            IDataChangedNotifier changedNotifier =
                mContainer.GetInstance<IDataChangedNotifier>();

            // Permission util initialize.
            MilezoPermissionUtil.Initialize(dbService, mAppSettings, changedNotifier);

            // The culture is read once here; its two-letter name picks the mapped language passed
            // to UpdateLocale below.
            CultureInfo locale = CultureInfo.CurrentCulture;
            LocaleHelper.CurrentLocale = locale.ToString();
            LocaleHelper.CurrentTwoLetterISOLanguageName = locale.TwoLetterISOLanguageName;

            // The plugin host must be initialized before UpdateLocale, which receives it.
            mPluginHost.Initialize();
            LocaleHelper.UpdateLocale(mPluginHost, Languages.GetMappingCulture(LocaleHelper.CurrentTwoLetterISOLanguageName), true);

            mConnectionManager.Initialize();
        }

        /// <summary>
        /// Assumes Initialize has run: the sync service and connection manager are used without a
        /// null check, while the plugin host is guarded and cleared after disposal.
        /// </summary>
        public void Uninitialize()
        {
            MilezoPermissionUtil.Uninitialize();
            mSyncService.Uninitialize();

            if (mPluginHost != null)
            {
                mPluginHost.Dispose();
                mPluginHost = null;
            }

            // Stop connection manager.
            mConnectionManager.UnInitialize();
        }
        #endregion
    }
}
