/*
 * Extension methods that search the UI plugins registered on a PluginHost for an entry: each keeps
 * the plugin values that are IUIPlugin, flattens their GetEntries results, filters by entry type
 * and returns the first match, or null when nothing matches. Search order follows the enumeration
 * of host.Plugins, so among duplicates the earlier plugin wins.
 */
using System.Linq;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.UI.Plugins.Entries.Activities;
using MILEZO.MOB.UI.Plugins.Entries.Objects;

namespace MILEZO.MOB.UI.Plugins.Entries
{
    public static class PluginEntryHelper
    {
        /// <summary>
        /// Takes the first entry of this type from any plugin, without looking at ResourceId.
        /// </summary>
        public static IPluginEntry FindEntry(this PluginHost host, PluginEntryType entryType)
        {
            var plugins = host.Plugins.Where(p => p.Value is IUIPlugin).Select(p => p.Value).Cast<IUIPlugin>().ToList();
            var entries = plugins.SelectMany(p => p.GetEntries()).Where(entries => entries.Type == entryType);
            var entry = entries.FirstOrDefault();
            return entry;
        }

        public static BaseObjectSelectionEntry FindObjectSelectionEntry(this PluginHost host, string resourceId)
        {
            var plugins = host.Plugins.Where(p => p.Value is IUIPlugin).Select(p => p.Value).Cast<IUIPlugin>();
            var entries = plugins.SelectMany(p => p.GetEntries()).Where(e => e.Type == PluginEntryType.ObjectSelection);
            // Cast throws if an entry reports ObjectSelection but is not a
            // BaseObjectSelectionEntry.
            var entry = entries.Cast<BaseObjectSelectionEntry>().FirstOrDefault(e => e != null && e.ResourceId == resourceId);
            return entry;
        }

        public static BaseActivityEntry FindActivityEntry(this PluginHost host, string resourceId)
        {
            var plugins = host.Plugins.Where(p => p.Value is IUIPlugin).Select(p => p.Value).Cast<IUIPlugin>();
            var entries = plugins.SelectMany(p => p.GetEntries()).Where(e => e.Type == PluginEntryType.Activity);
            // An entry sharing its ResourceId with an earlier one is never returned; the
            // comparison is an exact, case-sensitive string match.
            var entry = entries.Cast<BaseActivityEntry>().FirstOrDefault(e => e != null && e.ResourceId == resourceId);
            return entry;
        }
    }
}
