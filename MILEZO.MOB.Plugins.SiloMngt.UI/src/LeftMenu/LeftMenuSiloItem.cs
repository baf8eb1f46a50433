/*
 * Supplies the silo entry of the left menu, built on the shared multiple-list recycler view item.
 * NewViewHolder inflates a row and wraps it in a LeftMenuSiloRowHolder, and BindItemViewHolder
 * paints it from a LeftMenuSiloModel. The icon, text, background and right-hand badge change with
 * the model's enabled and selected flags. The item keeps the last holder it created so that
 * UpdateSiloWarningCount can change the badge directly, without rebinding.
 */
using System;
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.UI.Common.Controls.MultipleList;
using MILEZO.MOB.UI.Widget;
using System.Collections.Generic;
using TextView = MILEZO.MOB.UI.Widget.TextView;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.LeftMenu
{
    public class LeftMenuSiloItem : RecyclerViewItem<LeftMenuSiloModel, LeftMenuSiloRowHolder>
    {
        /// <summary>
        /// Holds only the most recently created holder; it stays null until NewViewHolder has run.
        /// </summary>
        LeftMenuSiloRowHolder mHolder = null;

        public LeftMenuSiloItem()
        {
        }

        public LeftMenuSiloItem(string header, List<LeftMenuSiloModel> items)
        : base(header, items)
        {
        }

        public override int GetHeaderViewType()
        {
            return 0;
        }

        public override int GetItemViewType(int position)
        {
            // Every row of this item reports view type 5, whatever the position.
            return 5; //Lets say 5 for custom view type.
        }

        public override BaseRecyclerViewHolder NewViewHolder(ViewGroup parent, Action<int, BaseRecyclerViewHolder> viewClicked)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.left_menu_row_silo, parent, false);
            mHolder = new LeftMenuSiloRowHolder(itemView, viewClicked);
            return mHolder;
        }

        public override void BindItemViewHolder(BaseRecyclerViewHolder holder, int position)
        {
            var castedHolder = holder as LeftMenuSiloRowHolder;
            // The item cast is unchecked, so an element of another type leaves item null.
            var item = Items[position] as LeftMenuSiloModel;

            castedHolder.Icon.SetImageResource(item.LeftIconResId);
            // Enabled rows get a white tint; disabled rows get the color4 tint.
            castedHolder.Icon.SetColorFilter(item.IsEnabled
                ? new Color(ContextCompat.GetColor(castedHolder.ViewContext, Resource.Color.imageview_tint_white))
                : new Color(ContextCompat.GetColor(castedHolder.ViewContext, Resource.Color.color4)));

            castedHolder.Text.Text = item.GetText(castedHolder.ViewContext);
            castedHolder.Text.SetTextColor(item.IsEnabled
                ? new Color(ContextCompat.GetColor(castedHolder.ViewContext, Resource.Color.textview_white_normal))
                : new Color(ContextCompat.GetColor(castedHolder.ViewContext, Resource.Color.color4)));

            castedHolder.RightText.Text = item.GetRightText(castedHolder.ViewContext);

            // Disabled rows keep the plain list selector and a grey badge, whatever IsSelected
            // says; the selected highlight applies only to enabled rows.
            castedHolder.Layout.Enabled = item.IsEnabled;
            if (!item.IsEnabled)
            {
                castedHolder.Layout.SetBackgroundResource(Resource.Drawable.app_list_selector);
                castedHolder.RightText.SetBackgroundResource(Resource.Drawable.app_textview_rounded_corner_light_grey_white);
                castedHolder.RightText.SetTextColor(new Color(ContextCompat.GetColor(castedHolder.ViewContext, Resource.Color.color4)));
            }
            else
            {
                if (item.IsSelected)
                {
                    // A selected row gets an orange background and a white badge with color7 text.
                    castedHolder.Layout.SetBackgroundColor(new Color(ContextCompat.GetColor(castedHolder.ViewContext, Resource.Color.textview_orange_normal)));
                    castedHolder.RightText.SetBackgroundResource(Resource.Drawable.app_textview_rounded_corner_white);
                    castedHolder.RightText.SetTextColor(new Color(ContextCompat.GetColor(castedHolder.ViewContext, Resource.Color.color7)));
                }
                else
                {
                    castedHolder.Layout.SetBackgroundResource(Resource.Drawable.app_list_selector);
                    castedHolder.RightText.SetBackgroundResource(Resource.Drawable.app_textview_rounded_corner);
                    castedHolder.RightText.SetTextColor(new Color(ContextCompat.GetColor(castedHolder.ViewContext, Resource.Color.textview_white_normal)));
                }
            }
        }

        public override bool IsRowEnabled(int position)
        {
            // The direct cast throws if Items holds something other than a LeftMenuSiloModel.
            LeftMenuSiloModel row = (LeftMenuSiloModel)Items[position];
            return row.IsEnabled;
        }

        /// <summary>
        /// Writes to the remembered holder's badge. A later bind sets the badge text from the model
        /// again but never changes its visibility.
        /// </summary>
        public void UpdateSiloWarningCount(string countStr)
        {
            if (mHolder != null && mHolder.RightText != null)
            {
                // Only the exact string "0" hides the badge; null, an empty string or "00" leave
                // it visible.
                mHolder.RightText.Visibility = string.Equals(countStr, "0") ? ViewStates.Gone : ViewStates.Visible;
                mHolder.RightText.Text = countStr;
            }
        }
    }

    public class LeftMenuSiloRowHolder : BaseRecyclerViewHolder
    {
        public RelativeLayout Layout { get; private set; }

        public ImageView Icon { get; private set; }

        public TextView Text { get; private set; }

        public TextView RightText { get; private set; }

        public LeftMenuSiloRowHolder(View view, Action<int, BaseRecyclerViewHolder> viewClicked)
   : base(view)
        {
            Layout = view.FindViewById<RelativeLayout>(Resource.Id.left_menu_silo_layout);
            Text = view.FindViewById<TextView>(Resource.Id.left_menu_silo_text);
            RightText = view.FindViewById<TextView>(Resource.Id.left_menu_silo_righttext);
            Icon = view.FindViewById<ImageView>(Resource.Id.left_menu_silo_icon);

            // AdapterPosition is read when the click happens, so the position passed on matches
            // the row's current place.
            view.Click += (sender, e) => viewClicked(AdapterPosition, this);
        }
    }

    public class LeftMenuSiloModel
    {
        /// <summary>
        /// The value -1 in these resource-id properties means no resource is set.
        /// </summary>
        public int LeftIconResId { get; set; } = -1;

        public string Text { get; set; }

        public int TextResId { get; set; } = -1;

        public string RightText { get; set; }

        public int RightTextResId { get; set; } = -1;

        public bool IsEnabled { get; set; } = true;

        public bool IsSelected { get; set; } = false;

        /// <summary>
        /// A literal Text takes precedence, and even "" is returned as is. If Text is null and
        /// TextResId is -1, the result is an empty string; otherwise the string is loaded from
        /// resources.
        /// </summary>
        public string GetText(Android.Content.Context context)
        {
            if (Text != null)
                return Text;

            if (TextResId == -1)
                return string.Empty;

            return context.GetString(TextResId);
        }

        /// <summary>
        /// Resolves RightText by the same rules as GetText.
        /// </summary>
        public string GetRightText(Android.Content.Context context)
        {
            if (RightText != null)
                return RightText;

            if (RightTextResId == -1)
                return string.Empty;

            return context.GetString(RightTextResId);
        }
    }
}
