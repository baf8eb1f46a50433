/*
 * Base for entries that let a fragment pick an object for a ResourceId, typed ObjectSelection so
 * FindObjectSelectionEntry can locate it. Only the fragment overload of InvokeAsync is usable: it
 * completes immediately unless overridden, while the Context overload throws
 * NotImplementedException.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Core.ResourcesData;
using MILEZO.MOB.Core.ResourcesData.Controllers.Selection;

namespace MILEZO.MOB.UI.Plugins.Entries.Objects
{
    public abstract class BaseObjectSelectionEntry : IPluginEntry, IObjectSelectionEntry
    {
        public PluginEntryType Type { get { return PluginEntryType.ObjectSelection; } }

        public Task InvokeAsync(Context context, Bundle bundle = null)
        {
            throw new NotImplementedException();
        }

        public virtual Task InvokeAsync(BaseFragment fragment, ObjectSelectionData data, int position, int requestCode, string tag = "Object")
        {
            return Task.CompletedTask;
        }

        public abstract string ResourceId { get; }
    }
}
