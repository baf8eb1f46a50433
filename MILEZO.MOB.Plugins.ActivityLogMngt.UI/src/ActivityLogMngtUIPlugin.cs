/*
 * Connects the activity log feature to the UI plugin host. OnCreated builds the core
 * ActivityLogMngtPlugin and starts it with the host, this plugin and the app's container. Menu
 * entries and locale changes are then forwarded to that core, so OnCreated must run before either
 * call. GetEntries resolves its entry objects from the container on the first call and returns the
 * same cached list afterwards.
 */
using System.Collections.Generic;

using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.UI.Plugins;
using MILEZO.MOB.UI.Plugins.Entries;
using MILEZO.MOB.Plugins.ActivityLogMngt.Core;
using MILEZO.MOB.Plugins.ActivityLogMngt.UI.Entries;

using SimpleInjector;
using System.Globalization;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.UI
{
    public class ActivityLogMngtUIPlugin : BaseUIPlugin
    {
        ActivityLogMngtPlugin mCore;
        List<IPluginEntry> mEntries;

        public override string Name { get { return "ActivityLogCore"; } }

        public override void OnCreated(PluginHost host)
        {
            base.OnCreated(host);

            mCore = new ActivityLogMngtPlugin();
            mCore.Create(host, this, AppState.Instance.Container);
        }

        public override IEnumerable<IPluginEntry> GetEntries()
        {
            // The lock makes the list be built only once when several threads call at the same
            // time; every later call returns the same list instance.
            lock (this)
            {
                if (mEntries == null)
                {
                    mEntries = new List<IPluginEntry>();

                    // Entries are resolved from the app container and added in this fixed order.
                    mEntries.Add(AppState.Instance.Container.GetInstance<ActivityLogMainEntry>());
                    mEntries.Add(AppState.Instance.Container.GetInstance<FarmAlarmEntry>());
                    mEntries.Add(AppState.Instance.Container.GetInstance<FarmHardwareIssueEntry>());
                    mEntries.Add(AppState.Instance.Container.GetInstance<FarmPowerFailureEntry>());
                    mEntries.Add(AppState.Instance.Container.GetInstance<FarmVisitEntry>());
                }
            }            

            return mEntries;
        }

        public override IEnumerable<PluginEntryType> GetMenuEntries()
        {
            // mCore is assigned in OnCreated, so this and UpdateLocale depend on OnCreated having
            // run.
            return mCore.GetMenuEntries();
        }

        public override void UpdateLocale(CultureInfo cultureInfo)
        {
            mCore.UpdateLocale(cultureInfo);
        }
    }
}
