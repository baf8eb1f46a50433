/*
 * Registers the master data UI module with the plugin host. OnCreated builds a MasterDataPlugin
 * core and hands it the host, this plugin and the app container; menu entries and locale changes
 * are then delegated to that core. GetEntries resolves a fixed list of entry objects from the
 * container on its first call and returns that same list afterwards. OnCreated must run before
 * GetMenuEntries or UpdateLocale, because mCore stays null until then.
 */
using System.Collections.Generic;
using System.Globalization;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Plugins.MasterData.UI.Entries;
using MILEZO.MOB.Plugins.MasterData.Core;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Plugins;
using MILEZO.MOB.UI.Plugins.Entries;

namespace MILEZO.MOB.Plugins.MasterData.UI
{
    public class MasterDataUIPlugin : BaseUIPlugin
    {
        private MasterDataPlugin mCore;
        private List<IPluginEntry> mEntries;

        public override string Name
        {
            get { return "MasterDataCore"; }
        }

        public override void OnCreated(PluginHost host)
        {
            base.OnCreated(host);
            mCore = new MasterDataPlugin();
            mCore.Create(host, this, AppState.Instance.Container);
        }

        public override IEnumerable<IPluginEntry> GetEntries()
        {
            // The lock on this instance makes concurrent first calls build the list only once.
            lock (this)
            {
                if (mEntries == null)
                {
                    // Each entry is resolved from the app container, and the entries keep the
                    // order in which they are listed here.
                    mEntries = new List<IPluginEntry>{
                        AppState.Instance.Container.GetInstance<MasterDataListEntry>(),
                        AppState.Instance.Container.GetInstance<AnimalCatcherSelectionEntry>(),
                        AppState.Instance.Container.GetInstance<AnimalSupplierSelectionEntry>(),
                        AppState.Instance.Container.GetInstance<ComponentSelectionEntry>(),
                        AppState.Instance.Container.GetInstance<UnionFeedSupplierSelectionEntry>(),
                        AppState.Instance.Container.GetInstance<FeedSupplierSelectionEntry>(),
                        AppState.Instance.Container.GetInstance<FeedSupplierConnectedSelectionEntry>(),
                        AppState.Instance.Container.GetInstance<MedicamentSelectionEntry>(),
                        AppState.Instance.Container.GetInstance<VaccineSelectionEntry>(),
                        AppState.Instance.Container.GetInstance<CleaningSubstancesSelectionEntry>(),
                        AppState.Instance.Container.GetInstance<VeterinarianEntry>(),
                        AppState.Instance.Container.GetInstance<ServiceProviderEntry>(),
                        AppState.Instance.Container.GetInstance<OilEntry>(),
                        AppState.Instance.Container.GetInstance<OilSupplierEntry>(),
                        AppState.Instance.Container.GetInstance<PesticideEntry>(),
                        AppState.Instance.Container.GetInstance<GasServiceEntry>(),
                        AppState.Instance.Container.GetInstance<PowerServiceEntry>(),
                        AppState.Instance.Container.GetInstance<WaterServiceEntry>(),
                        AppState.Instance.Container.GetInstance<DisinfectantEntry>(),
                        AppState.Instance.Container.GetInstance<InternetServiceEntry>(),
                        AppState.Instance.Container.GetInstance<SupplierEntry>(),
                    };
                }
                // Later calls return this same list instance without resolving anything again.
                return mEntries;
            }
        }

        public override IEnumerable<PluginEntryType> GetMenuEntries()
        {
            // Fails with NullReferenceException if OnCreated has not yet created mCore.
            return mCore.GetMenuEntries();
        }

        public override void UpdateLocale(CultureInfo cultureInfo)
        {
            // The culture is passed to the core plugin, which holds the localized parts.
            mCore.UpdateLocale(cultureInfo);
        }
    }
}
