/*
 * Starts the master-data list screen when the plugin host invokes this entry. A failed launch is
 * logged as a warning rather than thrown. The method always returns a completed task, so callers
 * that await it get no exception from the launch.
 */
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.UI.Plugins.Entries;
using System.Threading.Tasks;
using MOB.Common;
using MOB.Common.Util;
using Android.Content;
using Android.OS;
using System;
using MILEZO.MOB.Plugins.MasterData.UI.List;

namespace MILEZO.MOB.Plugins.MasterData.UI.Entries
{
    /// <summary>
    /// Plugin entry that opens the master-data list screen.
    /// </summary>
    public class MasterDataListEntry : IPluginEntry
    {
        public PluginEntryType Type { get { return PluginEntryType.MasterdataList;  } }

        public Task InvokeAsync(Context context, Bundle bundle = null)
        {
            try
            {
                Intent intent = new Intent(context, typeof(MasterDataListActivity));
                context.StartActivity(intent);
            }
            catch(Exception ex)
            {
                D.LogW("Activity invocation fail. {0}", ex);
            }

            // The launch runs synchronously, so a finished task is returned instead of making the
            // method async.
            return Task.CompletedTask;
        }
    }
}
