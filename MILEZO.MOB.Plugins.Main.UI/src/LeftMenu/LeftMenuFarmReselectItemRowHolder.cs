/*
 * Looks up the layout, text and left icon of the reselect-farm row once, when the holder is built.
 * Whole-row clicks go to the callback with the position read at click time.
 */
using Android.Views;
using Android.Widget;
using MILEZO.MOB.UI.Common.Controls.MultipleList;
using MILEZO.MOB.UI.Widget;
using System;
using TextView = MILEZO.MOB.UI.Widget.TextView;

namespace MILEZO.MOB.Plugins.Main.UI.LeftMenu
{
	public class LeftMenuFarmReselectItemRowHolder : BaseRecyclerViewHolder
	{
		public RelativeLayout Layout { get; private set; }
		public ImageView LeftIcon { get; private set; }
		public ImageView RightIcon { get; private set; }
		public TextView Text { get; private set; }

		public LeftMenuFarmReselectItemRowHolder(View view, Action<int, LeftMenuFarmReselectItemRowHolder> viewClicked)
			: base(view)
		{
			Layout = view.FindViewById<RelativeLayout>(Resource.Id.left_menu_layout);
			Text = view.FindViewById<TextView>(Resource.Id.left_menu_reselect_farm_text);
			LeftIcon = view.FindViewById<ImageView>(Resource.Id.left_menu_farm_icon);
			// The position is taken from AdapterPosition inside the handler, so it stays correct
			// after the rows are reordered.
			view.Click += (sender, e) => viewClicked(AdapterPosition, this);
		}
	}
}
