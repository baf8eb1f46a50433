/*
 * Plugs the main feature set into the UI plugin host. OnCreated builds a MainPlugin core and
 * registers it with the host and the app's container. Menu entries and locale changes are passed
 * straight to that core, so OnCreated must run before GetMenuEntries or UpdateLocale. GetEntries
 * builds the plugin's entries from the container on its first call and returns that same list on
 * every later call.
 */
using MILEZO.MOB.Common;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Plugins.Main.Core;
using MILEZO.MOB.Plugins.Main.Core.Selection;
using MILEZO.MOB.Plugins.Main.UI.Entries;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Plugins;
using MILEZO.MOB.UI.Plugins.Entries;
using SimpleInjector;
using System.Collections.Generic;
using Android.Widget;
using Android.App;
using Android.OS;
using MOB.Common;

namespace MILEZO.MOB.Plugins.Main.UI
{
    public class MainUIPlugin : BaseUIPlugin
    {
        //----------------------------------
        //  Fields
        //----------------------------------
        private MainPlugin mCore;
        /// <summary>
        /// Stays null until the first GetEntries call, which fills it once while holding a lock.
        /// </summary>
        private List<IPluginEntry> mEntries;
        //----------------------------------
        //  Properties
        //----------------------------------
        public override string Name => "MainCore";
        //----------------------------------
        //  Override Methods
        //----------------------------------
        public override void OnCreated(Common.Plugins.PluginHost host)
        {
            base.OnCreated(host);
            mCore = new MainPlugin();
            mCore.Create(host, this, AppState.Instance.Container);
        }

        //----------------------------------
        //  Public Methods
        //----------------------------------
        public override IEnumerable<IPluginEntry> GetEntries()
        {
            // The lock makes concurrent first callers build the list only once; later callers get
            // the cached list, so the entries are resolved from the container a single time.
            lock (this)
            {
                if (mEntries == null)
                {
                    // The sixteen entries are added in a fixed order, and the returned list keeps
                    // that order.
                    mEntries = new List<IPluginEntry>();
                    mEntries.Add(AppState.Instance.Container.GetInstance<UserProfileEntry>());
                    mEntries.Add(AppState.Instance.Container.GetInstance<FarmSetupEntry>());
                    mEntries.Add(AppState.Instance.Container.GetInstance<HouseSetupEntry>());
                    mEntries.Add(AppState.Instance.Container.GetInstance<SiloSetupEntry>());
                    mEntries.Add(AppState.Instance.Container.GetInstance<AppSettingEntry>());
                    mEntries.Add(AppState.Instance.Container.GetInstance<AboutEntry>());
                    mEntries.Add(AppState.Instance.Container.GetInstance<FarmSelectionEntry>());
                    mEntries.Add(AppState.Instance.Container.GetInstance<FarmReselectEntry>());
                    mEntries.Add(AppState.Instance.Container.GetInstance<CountrySelectionEntry>());
                    mEntries.Add(AppState.Instance.Container.GetInstance<FMSupplierSelectionEntry>());
                    mEntries.Add(AppState.Instance.Container.GetInstance<LanguageSelectionEntry>());
                    mEntries.Add(AppState.Instance.Container.GetInstance<TimezoneSelectionEntry>());
                    mEntries.Add(AppState.Instance.Container.GetInstance<LocationSelectionEntry>());
                    mEntries.Add(AppState.Instance.Container.GetInstance<OrganizationUserSelectionEntry>());
                    mEntries.Add(AppState.Instance.Container.GetInstance<CurveProfileSelectionEntry>());
                    mEntries.Add(AppState.Instance.Container.GetInstance<ExitDemoEntry>());
                }
            }
            // The cached list itself is returned, not a copy.
            return mEntries;
        }

        public override IEnumerable<PluginEntryType> GetMenuEntries()
        {
            // mCore is set only in OnCreated, so calling this earlier fails on a null reference.
            return mCore.GetMenuEntries();
        }

        public override void UpdateLocale(System.Globalization.CultureInfo cultureInfo)
        {
            mCore.UpdateLocale(cultureInfo);
        }
    }
}
