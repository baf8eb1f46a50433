/*
 * Plugin entry for object selection, run from a fragment with selection data, position, request
 * code and tag.
 */
using Android.Content;
using Android.OS;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Core.ResourcesData.Controllers.Selection;
using System.Threading.Tasks;

namespace MILEZO.MOB.UI.Plugins.Entries.Objects
{
    public interface IObjectSelectionEntry : IPluginEntry
    {
        Task InvokeAsync(BaseFragment fragment, ObjectSelectionData data,int position, int requestCode, string tag);
    }
}
