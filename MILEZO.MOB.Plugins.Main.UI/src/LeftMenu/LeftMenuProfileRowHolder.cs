/*
 * Looks up the profile row's layout, round picture and two text views once per inflated view, so
 * binding only sets their content. A click on the row calls the adapter's callback with this
 * holder and its position.
 */
using Android.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.UI.Common.Controls.MultipleList;
using MILEZO.MOB.UI.Widget;
using System;

namespace MILEZO.MOB.Plugins.Main.UI.LeftMenu
{
    public class LeftMenuProfileRowHolder : BaseRecyclerViewHolder
    {
        public RelativeLayout Layout { get; private set; }
        public CircleImageView Image1 { get; private set; }
        public MILEZO.MOB.UI.Widget.TextView Text1 { get; private set; }
        public MILEZO.MOB.UI.Widget.TextView Text2 { get; private set; }

        public LeftMenuProfileRowHolder(View view, Action<int, BaseRecyclerViewHolder> viewClicked) : base(view)
        {
            Layout = view.FindViewById<RelativeLayout>(Resource.Id.left_menu_profile_layout);
            Image1 = view.FindViewById<CircleImageView>(Resource.Id.left_menu_profile_img);
            Text1 = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.left_menu_profile_name);
            Text2 = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.left_menu_profile_role);

            // AdapterPosition is read when the click happens, not at construction, so it stays
            // current after the holder is recycled or items move. It can be RecyclerView's
            // NoPosition (-1) for a detached holder.
            view.Click += (sender, e) => { viewClicked.Invoke(AdapterPosition, this); };
        }
    }
}
