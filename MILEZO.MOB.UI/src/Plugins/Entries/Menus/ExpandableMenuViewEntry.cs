/*
 * Menu entry whose item can expand into child rows: CreateExpandedView returns the child items,
 * null by default, DestroyExpandedView receives that list and does nothing by default, and
 * InvokeExpandedMenuAsync handles a tap on the child at index. The base InvokeExpandedMenuAsync
 * throws NotImplementedException, so only overriding subclasses can serve such taps.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using MILEZO.MOB.UI.Common.Controls.MultipleList;

namespace MILEZO.MOB.UI.Plugins.Entries.Menus
{
    public abstract class ExpandableMenuViewEntry : MenuViewEntry, IExpandableMenuViewEntry
    {
        public ExpandableMenuViewState State { get; set; }

        public virtual List<IRecyclerViewItem> CreateExpandedView(Context context)
        {
            return null;
        }

        public virtual void DestroyExpandedView(List<IRecyclerViewItem> viewItems)
        {
            
        }

        public virtual Task InvokeExpandedMenuAsync(Context context, IMilezoExpandableMenu menu, int index, Bundle bundle = null)
        {
            throw new System.NotImplementedException();
        }
    }
}
