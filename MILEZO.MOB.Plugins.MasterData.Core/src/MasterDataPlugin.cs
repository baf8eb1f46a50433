/*
 * Sets up the master data core plugin inside its host. Create resolves the two data loaders and
 * adds them to the plugin's bundles, then sets up the sync changes manager and adds the plugin
 * itself as a bundle. Finally it prepares the master data database inside a committed transaction.
 * UpdateLocale switches both resource string sets to the given culture.
 */
using System.Collections.Generic;
using System.Globalization;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Data.Sync.Controller;
using MILEZO.MOB.Plugins.MasterData.Core.Database;
using MILEZO.MOB.Plugins.MasterData.Core.DataLoader;
using MILEZO.MOB.Plugins.MasterData.Core.Resources;
using MILEZO.MOB.Plugins.MasterData.Core.SyncChanges;
using MOB.Common.DB;
using SimpleInjector;

namespace MILEZO.MOB.Plugins.MasterData.Core
{
    public class MasterDataPlugin : ISyncChangesProvider
    {
        public const string PLUGIN_NAME = "MasterDataCore";
        /// <summary>
        /// Taken from the host's plugin object in Create rather than from PLUGIN_NAME; it stays
        /// null until Create runs.
        /// </summary>
        public string Name { get; private set; }
        public ISyncChangesManager SyncManager { get; private set; }

        public void Create(PluginHost host, IPlugin plugin, Container container)
        {
            var dbService = container.GetInstance<IDatabaseService>();

            var masterDataDataLoader = container.GetInstance<MasterDataDataLoader>();
            var masterDataDemoDataLoader = container.GetInstance<MasterDataDemoDataLoader>();

            plugin.Bundles.Add(masterDataDataLoader);
            plugin.Bundles.Add(masterDataDemoDataLoader);

            Name = plugin.Name;
            SyncManager = new MasterDataSyncChangesManager(container);
            plugin.Bundles.Add(this);

            // Runs after the bundles are registered; if initialization throws, Commit is skipped.
            using(var unitOfWork = dbService.CreateWritable(inTransaction: true))
            {
                MasterDataDatabase.InitializeDatabase(unitOfWork);
                unitOfWork.Commit();
            }
        }

        public IEnumerable<PluginEntryType> GetMenuEntries()
        {
            // Returns null rather than an empty sequence, so callers must handle null.
            return null;
        }

        public void UpdateLocale(CultureInfo cultureInfo)
        {
            MasterDataStrings.Culture = cultureInfo;
            Data.Resources.MasterDataPropertyStrings.Culture = cultureInfo;
        }
    }
}
