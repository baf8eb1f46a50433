/*
 * Plugin entry point: Type classifies the entry, and InvokeAsync runs it with a context and an
 * optional bundle.
 */
using Android.Content;
using Android.Database;
using Android.OS;
using MILEZO.MOB.Common.Plugins;
using System;
using System.Threading.Tasks;

namespace MILEZO.MOB.UI.Plugins.Entries
{
    public interface IPluginEntry
    {
        PluginEntryType Type { get; }

        Task InvokeAsync(Context context, Bundle bundle = null);
    }
}
