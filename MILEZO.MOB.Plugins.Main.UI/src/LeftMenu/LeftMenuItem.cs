/*
 * Turns a list of LeftMenuRowInfo rows under one header into left menu recycler rows. Each row
 * gets a LeftMenuRowHolder inflated from the general row layout. Binding copies the text, icon and
 * enabled state onto the holder, tints icon and text gray when the row is disabled, and paints a
 * fixed color behind the selected row. IsRowEnabled reports the same flag to the base list.
 */
using Android.App;
using Android.Content.Res;
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.UI.Common.Controls.MultipleList;
using MILEZO.MOB.UI.Widget;
using System;
using System.Collections.Generic;

namespace MILEZO.MOB.Plugins.Main.UI.LeftMenu
{
    public class LeftMenuItem<TValue> : RecyclerViewItem<LeftMenuRowInfo<TValue>, LeftMenuRowHolder>
    {
        public LeftMenuItem() : base()
        {
        }

        public LeftMenuItem(string header, List<LeftMenuRowInfo<TValue>> items) : base(header, items)
        {
        }

        /// <summary>
        /// The header type 0 matches LeftMenuProfileItem's. The item type 1 keeps these rows apart
        /// from profile rows, which use 4.
        /// </summary>
        public override int GetHeaderViewType()
        {
            return 0;
        }

        public override int GetItemViewType(int position)
        {
            return 1;
        }

        public override BaseRecyclerViewHolder NewViewHolder(ViewGroup parent, Action<int, BaseRecyclerViewHolder> viewClicked)
        {
            // The view is inflated without attaching it, because the recycler view attaches it
            // itself. The base-typed callback fits LeftMenuRowHolder's Action<int,
            // LeftMenuRowHolder> parameter because Action is contravariant.
            var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.left_menu_row_general, parent, false);

            var holder = new LeftMenuRowHolder(view, viewClicked);

            return holder;
        }

        public override void BindItemViewHolder(BaseRecyclerViewHolder holder, int position)
        {
            var menuHolder = holder as LeftMenuRowHolder;
            var rowData = Items[position] as LeftMenuRowInfo<TValue>;

            // A holder of any other type is left unbound.
            if (menuHolder != null)
            {
                // The accessibility description uses the same label text as the visible row.
                menuHolder.ItemView.ContentDescription = rowData.GetText(menuHolder.ViewContext);
                // The same icon resource is shown in both states; the disabled look comes only
                // from the gray tint.
                menuHolder.Icon.SetImageResource(rowData.LeftIconResId);
                menuHolder.Icon.SetColorFilter(rowData.IsEnabled
                    ? new Color(ContextCompat.GetColor(menuHolder.ViewContext, Resource.Color.textview_white_normal))
                    : new Color(ContextCompat.GetColor(menuHolder.ViewContext, Resource.Color.textview_gray_normal)));
                menuHolder.Text.Text = rowData.GetText(menuHolder.ViewContext);
                menuHolder.Text.SetTextColor(rowData.IsEnabled
                    ? new Color(ContextCompat.GetColor(menuHolder.ViewContext, Resource.Color.textview_white_normal))
                    : new Color(ContextCompat.GetColor(menuHolder.ViewContext, Resource.Color.textview_gray_normal)));
                // The layout's Enabled state mirrors the flag that IsRowEnabled returns.
                menuHolder.Layout.Enabled = rowData.IsEnabled;

                // Both branches set the background because holders are recycled. Without the else
                // branch, a holder that once showed the selected row would keep its color on
                // unselected rows.
                if (rowData.IsSelected)
                {
                    menuHolder.Layout.SetBackgroundColor(new Color(ContextCompat.GetColor(menuHolder.ViewContext, Resource.Color.color007)));
                }
                else
                {
                    menuHolder.Layout.SetBackgroundResource(Resource.Drawable.app_list_selector);
                }
            }
        }

        public override bool IsRowEnabled(int position)
        {
            // This is a direct cast, so an item of another type throws here instead of being
            // skipped as in binding.
            var rowData = (LeftMenuRowInfo<TValue>)Items[position];

            return rowData.IsEnabled;
        }
    }
}
