/*
 * Expandable menu contracts. An entry reports Normal or Expanded, builds the RecyclerView sections
 * for its expanded view, and runs a chosen index against a menu. That menu adds showing and hiding
 * the expanded view to the navigation menu operations.
 */
using Android.Content;
using MILEZO.MOB.UI.Common.Controls.MultipleList;
using System.Collections.Generic;

namespace MILEZO.MOB.UI.Plugins.Entries.Menus
{
    public enum ExpandableMenuViewState
    {
        Normal,
        Expanded
    }

    public interface IMilezoExpandableMenu : IMilezoNavigationMenu
    {
        void ShowExpandView();

        void HideExpandView();
    }

    public interface IExpandableMenuViewEntry : IPluginMenuEntry
    {
        ExpandableMenuViewState State { get; }

        List<IRecyclerViewItem> CreateExpandedView(Context context);

        /// <summary>
        /// Gets the expandable menu and an index, unlike InvokeMenuAsync, which gets only the
        /// navigation menu.
        /// </summary>
        System.Threading.Tasks.Task InvokeExpandedMenuAsync(
            Context context,
            IMilezoExpandableMenu menu,
            int index,
            Android.OS.Bundle bundle = null);
    }
}
