/*
 * Base for UI plugins that leaves the name, entry lists and locale updates to subclasses, gives
 * the OnCreated and OnDestroyed host hooks empty defaults, and starts Bundles as an empty list so
 * it is not null until reassigned.
 */
using System.Collections.Generic;
using System.Globalization;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.UI.Plugins.Entries;

namespace MILEZO.MOB.UI.Plugins
{
    public abstract class BaseUIPlugin : IUIPlugin
    {
        public abstract string Name { get; }
        public abstract IEnumerable<IPluginEntry> GetEntries();
        public abstract IEnumerable<PluginEntryType> GetMenuEntries();
        public abstract void UpdateLocale(CultureInfo cultureInfo);

        public virtual PluginState SupportedState { get; set; }
        public virtual void OnCreated(PluginHost host) { }
        public virtual void OnDestroyed(PluginHost host) { }
        public IList<object> Bundles { get; set; } = new List<object>();
    }
}
