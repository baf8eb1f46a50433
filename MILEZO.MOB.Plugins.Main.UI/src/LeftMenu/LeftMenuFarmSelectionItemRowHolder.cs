/*
 * Holds a farm row's layout, text, left icon and right selection icon, each found by id once per
 * inflated view. Row clicks report the adapter position at click time together with this holder,
 * so the handler can tell which farm was tapped.
 */
using Android.Views;
using Android.Widget;
using MILEZO.MOB.UI.Common.Controls.MultipleList;
using MILEZO.MOB.UI.Widget;
using System;
using TextView = MILEZO.MOB.UI.Widget.TextView;

namespace MILEZO.MOB.Plugins.Main.UI.LeftMenu
{
	public class LeftMenuFarmSelectionItemRowHolder : BaseRecyclerViewHolder
	{
		public RelativeLayout Layout { get; private set; }
		public ImageView LeftIcon { get; private set; }
		public ImageView RightIcon { get; private set; }
		public TextView Text { get; private set; }

		public LeftMenuFarmSelectionItemRowHolder(View view, Action<int, LeftMenuFarmSelectionItemRowHolder> viewClicked)
			: base(view)
		{
			Layout = view.FindViewById<RelativeLayout>(Resource.Id.left_menu_layout);
			Text = view.FindViewById<TextView>(Resource.Id.left_menu_select_farm_text);
			LeftIcon = view.FindViewById<ImageView>(Resource.Id.left_menu_farm_icon);
			RightIcon = view.FindViewById<ImageView>(Resource.Id.left_menu_select_farm_icon);
			view.Click += (sender, e) => viewClicked(AdapterPosition, this);
		}
	}
}
