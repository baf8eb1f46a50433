/*
 * Plugs silo management into the host and supplies its synced resources. Create resolves three
 * data loaders from the SimpleInjector container and adds them, then the plugin itself, to the
 * plugin's bundles. It also records the plugin name, builds the sync-changes manager over the same
 * container, and initializes the silo tables in a writable unit of work. GetMenuEntries offers the
 * silo menu entry only to users holding the silo read permission. UpdateLocale switches the
 * culture of this plugin's strings and the shared silo property strings. Name and SyncManager stay
 * null until Create has run.
 */
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Sync.Controller;
using MILEZO.MOB.Plugins.SiloMngt.Core.DataLoader;
using MILEZO.MOB.Plugins.SiloMngt.Core.Database;
using MILEZO.MOB.Plugins.SiloMngt.Core.Resources;
using MILEZO.MOB.Plugins.SiloMngt.Core.SyncChanges;
using MOB.Common.DB;
using SimpleInjector;
using System.Collections.Generic;
using System.Globalization;

namespace MILEZO.MOB.Plugins.SiloMngt.Core {
    /// <summary>
    /// Silo Management Plugin
    /// </summary>
    public class SiloMngtPlugin : ISyncChangesProvider {

        public const string PLUGIN_NAME = "SiloCore";

        /// <summary>
        /// Copied from the host's plugin in Create, so it reports the plugin's configured name
        /// rather than PLUGIN_NAME.
        /// </summary>
        public string Name { get; private set; }

        public ISyncChangesManager SyncManager { get; private set; }

        public void Create(PluginHost host, IPlugin plugin, Container container) {
            IDatabaseService dbService = container.GetInstance<IDatabaseService>();

            SiloMngtDemoDataLoader siloManagementDemoDataLoader = container.GetInstance<SiloMngtDemoDataLoader>();
            SiloMngtDataLoader siloMngtDataLoader = container.GetInstance<SiloMngtDataLoader>();
            SiloMngtActivityDataLoader siloMngtActivityDataLoader = container.GetInstance<SiloMngtActivityDataLoader>();
            
            plugin.Bundles.Add(siloMngtDataLoader);
            plugin.Bundles.Add(siloManagementDemoDataLoader);
            plugin.Bundles.Add(siloMngtActivityDataLoader);
            
            Name = plugin.Name;
            // The manager keeps the container so it can resolve the controller types and model
            // managers registered per resource.
            SyncManager = new SiloMngtSyncChangesManager(container);

            // Added after the loaders, so the bundle list ends with this sync-changes provider.
            plugin.Bundles.Add(this);
            
            // if the silo DB is not available then create one and add the tables
            using (DatabaseUnitOfWork uow = dbService.CreateWritable(true)) {

                SiloMngtDatabase.InitializeDatabase(uow);
                
                // Commits the table initialization before Create returns.
                uow.Commit();
            }
        }

        public IEnumerable<PluginEntryType> GetMenuEntries() {
            // Yields nothing when the permission check fails, leaving the menu without a silo
            // entry.
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.READ_SILO)) {
                yield return PluginEntryType.Silo;
            }
        }

        public void UpdateLocale(CultureInfo cultureInfo) {
            // update the language culture of the strings
            SiloMngtStrings.Culture = cultureInfo;

            // update the language culture of the strings that are in the Shared plugins
            // Property
            MILEZO.MOB.Data.Resources.SiloMngtPropertyStrings.Culture = cultureInfo;
        }
    }
}
