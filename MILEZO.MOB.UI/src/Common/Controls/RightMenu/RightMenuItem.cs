/*
 * Binds one right-menu section of RightMenuRowInfo rows shown through RightMenuHolder. Each row
 * has an optional left icon and text, both tinted white when enabled and gray when disabled.
 * Headers report view type 0 and rows report type 1.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.UI.Common.Controls.MultipleList;
using MILEZO.MOB.UI.Widget;
using System;
using System.Collections.Generic;
using Android.Support.V4.Content;
using Color = Android.Graphics.Color;

namespace MILEZO.MOB.UI.Common.Controls.RightMenu
{
    public class RightMenuItem<TValue> : RecyclerViewItem<RightMenuRowInfo<TValue>, RightMenuHolder>
    {
        public RightMenuItem() : base()
        {

        }

        public RightMenuItem(string header, List<RightMenuRowInfo<TValue>> items) : base(header, items)
        {

        }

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
            // Inflated against the parent without attaching to it, so row layout params come from
            // the RecyclerView; the click callback is handed to the holder.
            var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.right_menu_list_row, parent, false);
            var viewHolder = new RightMenuHolder(view, viewClicked);
            return viewHolder;
        }

        public override void BindItemViewHolder(BaseRecyclerViewHolder holder, int position)
        {
            var itemViewHolder = holder as RightMenuHolder;
            var item = Items[position] as RightMenuRowInfo<TValue>;

            // -1 means no icon: the view is hidden and its drawable cleared, so a recycled holder
            // does not keep an earlier row's image.
            if (item.LeftIconResId == -1)
            {
                itemViewHolder.LeftIcon.Visibility = ViewStates.Gone;
                itemViewHolder.LeftIcon.SetImageDrawable(null);
            }
            else
            {
                itemViewHolder.LeftIcon.Visibility = ViewStates.Visible;
                itemViewHolder.LeftIcon.SetImageResource(item.LeftIconResId);
                // The icon filter and the text use the same white-or-gray color, chosen by
                // IsEnabled.
                itemViewHolder.LeftIcon.SetColorFilter(item.IsEnabled
                    ? new Color(ContextCompat.GetColor(itemViewHolder.ViewContext, Resource.Color.textview_white_normal))
                    : new Color(ContextCompat.GetColor(itemViewHolder.ViewContext, Resource.Color.textview_gray_normal)));
            }

            // GetText prefers the row's string over its text resource id.
            itemViewHolder.Text.Text = item.GetText(itemViewHolder.ViewContext);
            itemViewHolder.Text.SetTextColor(item.IsEnabled
                    ? new Color(ContextCompat.GetColor(itemViewHolder.ViewContext, Resource.Color.textview_white_normal))
                    : new Color(ContextCompat.GetColor(itemViewHolder.ViewContext, Resource.Color.textview_gray_normal)));

            // The layout's enabled state follows the same flag that IsRowEnabled reports.
            itemViewHolder.Layout.Enabled = item.IsEnabled;
        }

        public override bool IsRowEnabled(int position)
        {
            // The direct cast throws InvalidCastException for an item that is not a
            // RightMenuRowInfo of this TValue, where BindItemViewHolder's as-cast yields null
            // instead.
            var item = (RightMenuRowInfo<TValue>)Items[position];
            return item.IsEnabled;
        }
    }
}
