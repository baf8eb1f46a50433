/*
 * Entry point of the houses plugin: Create resolves services from the SimpleInjector container,
 * registers two data loaders and the plugin itself as bundles, builds the sync manager and
 * initializes the houses database. After that, the host can ask it for menu entries, which depend
 * on a permission check, and can push a new culture into HousesStrings.
 */
using MILEZO.MOB.Common.Plugins;
using MOB.Common.DB;
using System.Collections.Generic;
using MILEZO.MOB.Data.Sync.Controller;
using MILEZO.MOB.Data.Permissions;
using System.Resources;
using System.Globalization;
using MILEZO.MOB.Plugins.Houses.Core.Resources;
using SimpleInjector;
using MILEZO.MOB.Plugins.Houses.Core.DataLoader;
using MILEZO.MOB.Plugins.Houses.Core.Database;
using MILEZO.MOB.Plugins.Houses.Core.SyncChanges;

namespace MILEZO.MOB.Plugins.Houses.Core
{
    public class HousesPlugin : ISyncChangesProvider
    {

        public const string PLUGIN_NAME = "HousesCore";

        public string Name { get; private set; }

        public ISyncChangesManager SyncManager { get; private set; }

        /// <summary>
        /// Bundles are added in this order: the data loader, the demo data loader, then this
        /// plugin. Name and SyncManager are set before the database step runs.
        /// </summary>
        public void Create(PluginHost host, IPlugin plugin, Container container)
        {
            // ----- do database initialization -----
            IDatabaseService dbService = container.GetInstance<IDatabaseService>();
            HousesDemoDataLoader housesDemoDataLoader = container.GetInstance<HousesDemoDataLoader>();
            HousesDataLoader housesDataLoader = container.GetInstance<HousesDataLoader>();
            plugin.Bundles.Add(housesDataLoader);
            plugin.Bundles.Add(housesDemoDataLoader);


            Name = plugin.Name;
            SyncManager = new HousesSyncChangesManager(container);
            plugin.Bundles.Add(this);

            using (DatabaseUnitOfWork writableDb = dbService.CreateWritable(true))
            {
                HousesDatabase.InitializeDatabase(writableDb);
                writableDb.Commit();
            }
        }


        public IEnumerable<PluginEntryType> GetMenuEntries()
        {
            // The check runs lazily each time the sequence is enumerated; without the permission
            // the sequence is empty.
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.READ_LOCATION))
            {
                yield return PluginEntryType.Houses;
            }
        }

        // ----- Change language -----
        public void UpdateLocale(CultureInfo cultureInfo)
        {
            HousesStrings.Culture = cultureInfo;
        }

    }
}
