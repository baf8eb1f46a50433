/*
 * Sets up the production plugin. Create pulls a list loader from the SimpleInjector container,
 * plus a main, activity and demo data loader for each of the four production types, and adds them
 * to plugin.Bundles. It then records the plugin name, builds the sync-changes manager, registers
 * itself as a bundle and initialises the production database. Name and SyncManager stay unset
 * until Create has run. GetMenuEntries offers the Productions entry only to users with broiler
 * read permission, and UpdateLocale switches two resource string classes to a new culture.
 */
using System.Collections.Generic;
using System.Globalization;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Core.DataLoader;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Sync.Controller;
using MILEZO.MOB.Plugins.Productions.Core.Databases;
using MILEZO.MOB.Plugins.Productions.Core.DataLoader;
using MILEZO.MOB.Plugins.Productions.Core.DataLoader.ChickenBroiler;
using MILEZO.MOB.Plugins.Productions.Core.DataLoader.DuckBroiler;
using MILEZO.MOB.Plugins.Productions.Core.DataLoader.LayerCommercial;
using MILEZO.MOB.Plugins.Productions.Core.DataLoader.TurkeyBroiler;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.MOB.Plugins.Productions.Core.SyncChanges;
using MILEZO.Shared.Core;
using MILEZO.Shared.Plugins.ProductionMgmt;
using MOB.Common.DB;
using SimpleInjector;

namespace MILEZO.MOB.Plugins.Productions.Core {
  public class ProductionsPlugin : ISyncChangesProvider {
    public const string PLUGIN_NAME = "ProductionsCore";

    public string Name { get; private set; }
    public ISyncChangesManager SyncManager { get; private set; }

    public ProductionsPlugin() {
    }

    public void Create(PluginHost host, IPlugin plugin, Container container) {
      IDatabaseService dbService = container.GetInstance<IDatabaseService>();
      var productionsListDataLoader = container.GetInstance<ProductionsDataLoader>();

      //Setup data loader for Chicken Broiler
      var chickenBroilerDataLoader = container.GetInstance<ChickenBroilerDataLoader>();
      var chickenBroilerActivityDataLoader = container.GetInstance<ChickenBroilerActivityDataLoader>();
      var chickenBroilerDemoDataLoader = container.GetInstance<ChickenBroilerDemoDataLoader>();

      //Setup data loader for Turkey Broiler
      var turkeyBroilerDataLoader = container.GetInstance<TurkeyBroilerDataLoader>();
      var turkeyBroilerActivityDataLoader =
          container.GetInstance<TurkeyBroilerActivityDataLoader>();
      var turkeyBroilerDemoDataLoader = container.GetInstance<TurkeyBroilerDemoDataLoader>();

      //Setup data loader for Duck Broiler
      var duckBroilerDataLoader = container.GetInstance<DuckBroilerDataLoader>();
      var duckBroilerActivityDataLoader = container.GetInstance<DuckBroilerActivityDataLoader>();
      var duckBroilerDemoDataLoader = container.GetInstance<DuckBroilerDemoDataLoader>();

      //Setup data loader for Layer Commercial
      var layerCommercialDataLoader = container.GetInstance<LayerCommercialDataLoader>();
      var layerCommercialActivityDataLoader = container
          .GetInstance<LayerCommercialActivityDataLoader>();
      var layerCommercialDemoDataLoader = container.GetInstance<LayerCommercialDemoDataLoader>();

      // Bundles are added in the order shown: the list loader first, then each production type's
      // main, activity and demo loader.
      plugin.Bundles.Add(productionsListDataLoader);
      plugin.Bundles.Add(chickenBroilerDataLoader);
      plugin.Bundles.Add(chickenBroilerActivityDataLoader);
      plugin.Bundles.Add(chickenBroilerDemoDataLoader);
      plugin.Bundles.Add(turkeyBroilerDataLoader);
      plugin.Bundles.Add(turkeyBroilerActivityDataLoader);
      plugin.Bundles.Add(turkeyBroilerDemoDataLoader);
      plugin.Bundles.Add(duckBroilerDataLoader);
      plugin.Bundles.Add(duckBroilerActivityDataLoader);
      plugin.Bundles.Add(duckBroilerDemoDataLoader);
      plugin.Bundles.Add(layerCommercialDataLoader);
      plugin.Bundles.Add(layerCommercialActivityDataLoader);
      plugin.Bundles.Add(layerCommercialDemoDataLoader);

      Name = plugin.Name;
      // The manager receives the container itself rather than resolved instances.
      SyncManager = new ProductionSyncChangesManager(container);
      // This is added only after Name and SyncManager are assigned, so anything reading this
      // bundle sees both set.
      plugin.Bundles.Add(this);

      // Database initialisation runs after all bundles are registered, and its changes are
      // committed before the unit of work is disposed.
      using (var unitOfWork = dbService.CreateWritable(true)) {
        ProductionDatabase.InitializeDatabase(unitOfWork);
        unitOfWork.Commit();
      }
    }

    public IEnumerable<PluginEntryType> GetMenuEntries() {
      // Because this is an iterator, the permission is checked when the sequence is enumerated,
      // not when the method is called; without the permission the sequence is empty.
      if(MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.READ_BROILER)) {
        yield return PluginEntryType.Productions;
      }
    }


    /// <summary>
    /// Both the plugin's own strings and the shared production property strings take the same
    /// culture, so their texts stay in one language.
    /// </summary>
    public void UpdateLocale(CultureInfo cultureInfo) {
      ProductionsStrings.Culture = cultureInfo;
      
      MILEZO.MOB.Data.Resources.ProductionsPropertyStrings.Culture = cultureInfo;
    }

  }
}
