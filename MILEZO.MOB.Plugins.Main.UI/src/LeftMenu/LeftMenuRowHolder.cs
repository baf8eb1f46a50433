/*
 * Finds the general menu row's layout, text and icon views once per inflated view. Clicks are
 * reported with this holder and its adapter position at click time.
 */
using Android.App;
using Android.Content.Res;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.UI.Common.Controls.MultipleList;
using MILEZO.MOB.UI.Widget;
using System;

namespace MILEZO.MOB.Plugins.Main.UI.LeftMenu
{
    public class LeftMenuRowHolder : BaseRecyclerViewHolder
    {
        public RelativeLayout Layout { get; private set; }
        public ImageView Icon { get; private set; }
        public MILEZO.MOB.UI.Widget.TextView Text { get; private set; }

        public LeftMenuRowHolder(View view, Action<int, LeftMenuRowHolder> viewClicked) : base(view)
        {
            Layout = view.FindViewById<RelativeLayout>(Resource.Id.left_menu_layout);
            Text = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.left_menu_text);
            Icon = view.FindViewById<ImageView>(Resource.Id.left_menu_icon);

            // The cast changes nothing at run time; it only matches the callback's declared holder
            // type.
            view.Click += (sender, e) => { viewClicked.Invoke(AdapterPosition, (LeftMenuRowHolder)this); };
        }
    }
}
