/*
 * Shows the left menu's default item by resolving a LeftMenuController from the app container,
 * asking it for an ordered list of plugin entry types, and invoking the first matching entry found
 * in the plugin host. The returned flag only reports whether such an entry was found and started.
 */
using Android.Content;
using Android.OS;
using MILEZO.MOB.Plugins.Main.Core.Menu;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Plugins.Entries;
using MILEZO.MOB.Common.Plugins;
using MILEZO.Shared.Core;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MobPluginEntries = MILEZO.MOB.UI.Plugins.Entries;

namespace MILEZO.MOB.Plugins.Main.UI.LeftMenu
{
    public class LeftMenuInvoker
    {
        private LeftMenuController mController;
        private PluginHost mPluginHost;

        public LeftMenuInvoker(PluginHost pluginHost)
        {
            mPluginHost = pluginHost;
            mController = AppState.Instance.Container.GetInstance<LeftMenuController>();
        }

        public async Task<bool> ShowDefaultItem(Context context)
        {
            var data = await mController.GetData();

            var success = await InvokeEntry(context, data.Data);
            return success;
        }

        /// <summary>
        /// Entry types are tried in list order. A type with no entry, an entry that is not an
        /// IPluginMenuEntry, or a menu entry whose IsPluginEntry is false is skipped. An empty list
        /// yields false.
        /// </summary>
        private Task<bool> InvokeEntry(Context context, List<PluginEntryType> entryTypes)
        {
            foreach (var e in entryTypes)
            {
                var entry = PluginEntryHelper.FindEntry(mPluginHost, e);

                if (entry is IPluginMenuEntry)
                {
                    var menuEntry = (IPluginMenuEntry)entry;

                    if (menuEntry.IsPluginEntry)
                    {
                        // The task from InvokeAsync is not awaited, so true is returned as soon as
                        // the invocation starts.
                        entry.InvokeAsync(context, null);

                        return Task.FromResult(true);
                    }
                }
            }

            return Task.FromResult(false);
        }
    }
}
