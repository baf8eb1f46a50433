/*
 * Registers the houses feature as a UI plugin. OnCreated builds and starts a HousesPlugin core
 * with the host and the app container, and menu entries and locale changes are forwarded to that
 * core. Plugin entries are resolved from the container once and then cached.
 */
using System.Collections.Generic;
using System.Globalization;
using MILEZO.MOB.Plugins.Houses.Core;
using MILEZO.MOB.Plugins.Houses.UI.Entries;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Plugins;
using MILEZO.MOB.UI.Plugins.Entries;
using MILEZO.MOB.Common.Plugins;

namespace MILEZO.MOB.Plugins.Houses.UI
{
    public class HousesUIPlugin : BaseUIPlugin
    {
        private HousesPlugin mCore;
        private List<IPluginEntry> mEntries;

        public override string Name => "HousesCore";

        /// <summary>
        /// Must run before GetMenuEntries or UpdateLocale, which use mCore without a null check.
        /// </summary>
        public override void OnCreated(PluginHost host)
        {
            base.OnCreated(host);
            mCore = new HousesPlugin();
            mCore.Create(host, this, AppState.Instance.Container);
        }

        public override IEnumerable<IPluginEntry> GetEntries()
        {
            // The lock makes concurrent first calls build the list only once; later calls return
            // the same cached list, so its six entries are resolved from the container only on the
            // first call.
            lock (this)
            {
                if (mEntries == null)
                {
                    mEntries = new List<IPluginEntry>();
                    mEntries.Add(AppState.Instance.Container.GetInstance<HousesEntry>());
                    mEntries.Add(AppState.Instance.Container.GetInstance<HouseCleaningEntry>());
                    mEntries.Add(AppState.Instance.Container.GetInstance<HouseCleaningDrinkingSystemEntry>());
                    mEntries.Add(AppState.Instance.Container.GetInstance<HouseDisinfectionEntry>());
                    mEntries.Add(AppState.Instance.Container.GetInstance<HousePestControlEntry>());
                    mEntries.Add(AppState.Instance.Container.GetInstance<HouseEmergencyPowerSupplyTestEntry>());
                }
            }
            return mEntries;
        }

        public override IEnumerable<PluginEntryType> GetMenuEntries()
        {
            return mCore.GetMenuEntries();
        }

        public override void UpdateLocale(CultureInfo cultureInfo)
        {
            mCore.UpdateLocale(cultureInfo);
        }
    }
}
