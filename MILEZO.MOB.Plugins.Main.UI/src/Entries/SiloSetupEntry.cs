/*
 * Plugin entry that opens the silo list screen when it is invoked.
 */
using MILEZO.MOB.Plugins.Main.UI.Setup.Silos.List;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.UI.Plugins.Entries;
using MOB.Common.Util;
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;

namespace MILEZO.MOB.Plugins.Main.UI.Entries
{
    public class SiloSetupEntry : IPluginEntry
    {
        public bool IsPluginEntry => false;

        public PluginEntryType Type => PluginEntryType.SiloSetup;

        public Task InvokeAsync(Context context, Bundle bundle = null)
        {
            // A failure to start the activity is logged as a warning and not rethrown, so the
            // returned task always completes successfully.
            try
            {
                var intent = new Intent(context, typeof(SiloListActivity));
                context.StartActivity(intent);
            }
            catch (Exception e)
            {
                D.LogW("Activity invocation fail. {0}", e);
            }

            return Task.CompletedTask;
        }
    }
}
