/*
 * A plugin that contributes UI entry points through GetEntries.
 */
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.UI.Plugins.Entries;
using System.Collections.Generic;

namespace MILEZO.MOB.UI.Plugins
{
    public interface IUIPlugin : IPlugin
    {
        IEnumerable<IPluginEntry> GetEntries();
    }
}
