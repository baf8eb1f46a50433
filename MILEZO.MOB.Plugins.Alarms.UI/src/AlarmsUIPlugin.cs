/*
 * Connects the alarm feature to the plugin host. OnCreated builds the core AlarmPlugin, which
 * supplies the menu entry types and takes locale changes. The single clickable entry is resolved
 * from the container on first request and then reused.
 */
using System.Collections.Generic;
using System.Globalization;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Plugins.Alarms.Core;
using MILEZO.MOB.Plugins.Alarms.UI.Entries;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Plugins;
using MILEZO.MOB.UI.Plugins.Entries;

namespace MILEZO.MOB.Plugins.Alarms.UI
{
    /// <summary>
    /// UI side of the alarm plugin; the core plugin is created once the host hands over, and the
    /// entry is built lazily from the container.
    /// </summary>
    public class AlarmsUIPlugin : BaseUIPlugin
    {
        /// <summary>
        /// Null until OnCreated, so GetMenuEntries and UpdateLocale may only be called after the
        /// host has created the plugin.
        /// </summary>
        private AlarmPlugin mCore;
        private List<IPluginEntry> mEntries;

        public override string Name
        {
            get { return AlarmPlugin.PLUGIN_NAME; }
        }

        public override void OnCreated(PluginHost host)
        {
            base.OnCreated(host);
            mCore = new AlarmPlugin();
            mCore.Create(host, this, AppState.Instance.Container);
        }

        public override IEnumerable<IPluginEntry> GetEntries()
        {
            // The lock lets only one caller build the list when several ask at once; later calls
            // return the same list.
            lock (this)
            {
                if (mEntries == null)
                {
                    mEntries = new List<IPluginEntry>();
                    mEntries.Add(AppState.Instance.Container.GetInstance<AlarmMainEntry>());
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
