/*
 * Plugs activity logging into the host. Create registers the live and demo data loaders and the
 * plugin itself as bundles, builds the sync manager that maps farm activity resources to their
 * controllers, and then creates or upgrades the activity tables inside a writable unit that it
 * commits. GetMenuEntries offers the activity log menu entry only to users who may read some kind
 * of activity. UpdateLocale switches the culture of the plugin's string resources.
 */
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Core.DataLoader;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Sync.Controller;
using MILEZO.MOB.Plugins.ActivityLogMngt.Core.Database;
using MILEZO.MOB.Plugins.ActivityLogMngt.Core.DataLoader;
using MILEZO.MOB.Plugins.ActivityLogMngt.Core.Resources;
using MILEZO.MOB.Plugins.ActivityLogMngt.Core.SyncChanges;
using SimpleInjector;
using System.Collections.Generic;
using System.Globalization;
using MOB.Common.DB;
using MILEZO.MOB.Data.Farms.Activities.Alarms;
using MILEZO.MOB.Data.Farms.Activities.HardwareIssues;
using MILEZO.MOB.Data.Farms.Activities.PowerFailures;
using MILEZO.MOB.Data.Farms.Activities.Visits;
using MILEZO.MOB.Api.Farm.Activities.Alarms;
using MILEZO.MOB.Api.Farm.Activities.HardwareIssues;
using MILEZO.MOB.Api.Farm.Activities.PowerFailures;
using MILEZO.MOB.Api.Farm.Activities.Visits;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.Core
{
    public class ActivityLogMngtPlugin : ISyncChangesProvider
    {
        public const string PLUGIN_NAME = "ActivityLogCore";
        public string Name { get; private set; }

        public ISyncChangesManager SyncManager { get; private set; }

        public void Create(PluginHost host, IPlugin plugin, Container container)
        {
            // Both loaders are resolved from the container, so their constructor dependencies come
            // from its registrations.
            var databaseService = container.GetInstance<IDatabaseService>();
            var dataLoader = container.GetInstance<ActivityLogDataLoader>();
            var dataLoaderActivityLogMngt = container.GetInstance<ActivityLogMngtDemoDataLoader>();
            plugin.Bundles.Add(dataLoader);
            plugin.Bundles.Add(dataLoaderActivityLogMngt);
            Name = plugin.Name;
            SyncManager = new ActivityLogMngtSyncChangesManager(container);
            plugin.Bundles.Add(this);

            // Table setup runs after the bundles and sync manager are in place; the using block
            // disposes the unit even if initialization throws, and Commit is called before that
            // disposal.
            using (var writableDb = databaseService.CreateWritable(true))
            {
                ActivityLogDatabase.InitializeDatabase(writableDb);
                writableDb.Commit();
            }

        }

        public IEnumerable<PluginEntryType> GetMenuEntries()
        {
            // Any one of the three read permissions is enough. Because the method is an iterator,
            // the check runs when the caller enumerates the result, not when the method is called.
            // Without any of the permissions the sequence is empty.
            bool hasPermission = MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.READ_FARM_ACTIVITY) ||
                                  MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.READ_LOCATION_ACTIVITY) ||
                                  MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.READ_SILO_ACTIVITY);
            if (hasPermission)
            {
                yield return PluginEntryType.ActivityLog;
            }
        }

        public void UpdateLocale(CultureInfo cultureInfo)
        {
            // Both resource classes get the same culture, so labels and property strings stay in
            // one language.
            ActivityLogMngtStrings.Culture = cultureInfo;
            ActivityLogMngtPropertyStrings.Culture = cultureInfo;
        }


    }
}
