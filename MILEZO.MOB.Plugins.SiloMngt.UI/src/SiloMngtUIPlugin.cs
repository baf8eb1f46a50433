/*
 * Acts as the silo management UI plugin. OnCreated builds a SiloMngtPlugin core and registers it
 * with the host, this plugin and the app container. Menu entries and locale updates are delegated
 * to that core, so they need OnCreated to have run first. GetEntries resolves the seven entry
 * types from the container once, under a lock on this instance, and returns the same list on later
 * calls.
 */
using System.Collections.Generic;
using System.Globalization;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Core;
using MILEZO.MOB.Plugins.SiloMngt.Core;
using MILEZO.MOB.Plugins.SiloMngt.UI.Entries;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Plugins;
using MILEZO.MOB.UI.Plugins.Entries;
using SimpleInjector;

namespace MILEZO.MOB.Plugins.SiloMngt.UI
{
    /// <summary>
    /// Class that contains the entries and setup of the Silo Technical.
    /// </summary>
    public class SiloMngtUIPlugin : BaseUIPlugin
    {
        /// <summary>
        /// Stays null until OnCreated runs.
        /// </summary>
        private SiloMngtPlugin mCore;
        private List<IPluginEntry> mEntries;
        
        public override string Name
        {
            get { return "SiloCore"; }
        }

        public override void OnCreated(PluginHost host)
        {
            base.OnCreated(host);
            mCore = new SiloMngtPlugin();
            mCore.Create(host, this, AppState.Instance.Container);
        }

        public override IEnumerable<IPluginEntry> GetEntries()
        {
            // The lock stops two threads from building two lists at once; afterwards, every caller
            // receives the same list instance.
            lock (this)
            {
                if (mEntries == null)
                {
                    mEntries = new List<IPluginEntry>();
                    mEntries.Add(AppState.Instance.Container.GetInstance<SiloMainEntry>());
                    mEntries.Add(AppState.Instance.Container.GetInstance<SiloCleaningEntry>());
                    mEntries.Add(AppState.Instance.Container.GetInstance<SiloDisinfectionEntry>());
                    mEntries.Add(AppState.Instance.Container.GetInstance<SiloFeedDeliveryEntry>());
                    mEntries.Add(AppState.Instance.Container.GetInstance<SiloFillLevelEntry>());
                    mEntries.Add(AppState.Instance.Container.GetInstance<SiloMaintenanceEntry>());
                    mEntries.Add(AppState.Instance.Container.GetInstance<SiloSelectionEntry>());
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
