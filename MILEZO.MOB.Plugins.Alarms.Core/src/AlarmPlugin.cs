/*
 * Plugs the alarm feature into the host. Create resolves the loaders and managers from the
 * container, registers the live loader, the demo loader and the plugin itself as bundles, and
 * builds the sync-changes manager. It then creates or upgrades the alarm tables in one committed
 * writable unit of work. GetMenuEntries later reads the farm manager and settings stored by
 * Create, so Create must run first. UpdateLocale switches the culture of both alarm string
 * resources.
 */
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Data.Alarms;
using MOB.Common.DB;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync.Controller;
using MILEZO.MOB.Plugins.Alarms.Core.Resources;
using SimpleInjector;
using System.Collections.Generic;
using System.Globalization;
using MILEZO.MOB.Plugins.Alarms.Core.DataLoader;
using MILEZO.MOB.Plugins.Alarms.Core.Database;
using MILEZO.MOB.Plugins.Alarms.Core.SyncChanges;
using PluginType = MILEZO.MOB.Common.Plugins.PluginEntryType;

namespace MILEZO.MOB.Plugins.Alarms.Core
{
    public class AlarmPlugin : ISyncChangesProvider
    {
        public const string PLUGIN_NAME = "AlarmCore";

        public string Name { get; private set; }
        public ISyncChangesManager SyncManager { get; private set; }

        private ApplicationSettings mAppSettings;
        private FarmManager mFarmManager;
        private IDatabaseService mDatabaseService;
        
        public void Create(PluginHost host, IPlugin plugin, Container container)
        {
            AlarmDataLoader loader = container.GetInstance<AlarmDataLoader>();
            AlarmDemoDataLoader demoLoader = container.GetInstance<AlarmDemoDataLoader>();
            mDatabaseService = container.GetInstance<IDatabaseService>();
            mAppSettings = container.GetInstance<ApplicationSettings>();
            mFarmManager = container.GetInstance<FarmManager>();
						
            plugin.Bundles.Add(loader);
            plugin.Bundles.Add(demoLoader);
            Name = plugin.Name;
            SyncManager = new AlarmSyncChangesManager(container);
			
            plugin.Bundles.Add(this);
			
            // initialize or update alarm-database
            using (DatabaseUnitOfWork writableDb = mDatabaseService.CreateWritable(true))
            {
                // InitializeDatabase does not commit, so the commit here, inside the using block
                // and before the unit of work is disposed, is what applies the table changes.
                AlarmDatabase.InitializeDatabase(writableDb);
                writableDb.Commit();
            }
        }

        public IEnumerable<PluginType> GetMenuEntries()
        {
            // The Alarm entry is offered only when the user may read farm, location or silo
            // activity and the selected farm exists and has a device; otherwise the sequence is
            // empty.
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.READ_FARM_ACTIVITY) ||
                MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.READ_LOCATION_ACTIVITY) ||
                MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.READ_SILO_ACTIVITY) )
            {
                Farm farm = mFarmManager.GetData(mAppSettings.SelectedFarm);
            
                if (farm != null && farm.HasDevice)
                {
                    yield return PluginType.Alarm;
                }
            }
        }

        public void UpdateLocale(CultureInfo cultureInfo)
        {
            AlarmStrings.Culture = cultureInfo;
            AlarmPropertyStrings.Culture = cultureInfo;
        }
    }
}
