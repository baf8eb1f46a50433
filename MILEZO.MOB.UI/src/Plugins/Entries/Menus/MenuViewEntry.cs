/*
 * Navigation menu entry that builds its row view, marked selected or not, and acts on taps through
 * InvokeMenuAsync. The generic InvokeAsync forwards with a null menu, so implementations must
 * handle a null menu when invoked as a plain plugin entry.
 */
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.UI.Common.Controls.MultipleList;

namespace MILEZO.MOB.UI.Plugins.Entries.Menus         // Nav menu 항목 Entry
{
    public abstract class MenuViewEntry : IPluginMenuEntry
    {
        public abstract IRecyclerViewItem CreateMenuView(Context context, bool isSelected);

        public abstract Task InvokeMenuAsync(Context context, IMilezoNavigationMenu menu, Bundle bundle = null);

        public Task InvokeAsync(Context context, Bundle bundle = null)
        {
            return InvokeMenuAsync(context, null, bundle);
        }

        public abstract PluginEntryType Type { get; }
        public abstract bool IsPluginEntry { get; }
    }
}
