/*
 * Navigation menu contracts. The menu has a settable loading flag and asynchronous show and hide
 * methods. A plugin menu entry builds its own RecyclerView section, told whether it is selected,
 * and runs against that menu when invoked.
 */
using Android.Content;
using Android.OS;
using MILEZO.MOB.UI.Common.Controls.MultipleList;
using MILEZO.MOB.UI.Plugins.Entries.Menus;
using System.Threading.Tasks;

namespace MILEZO.MOB.UI.Plugins.Entries.Menus
{
    public interface IMilezoNavigationMenu
    {
        bool IsLoading { get; set; }

        Task ShowAsync();

        Task HideAsync();
    }
}

namespace MILEZO.MOB.UI.Plugins.Entries
{
    public interface IPluginMenuEntry : IPluginEntry
    {
        bool IsPluginEntry { get; }

        IRecyclerViewItem CreateMenuView(Context context, bool isSelected);

        Task InvokeMenuAsync(Context context, IMilezoNavigationMenu menu, Bundle bundle = null);
    }
}
