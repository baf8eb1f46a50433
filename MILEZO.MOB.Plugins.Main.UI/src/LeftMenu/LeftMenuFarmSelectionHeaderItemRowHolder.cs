/*
 * Holds the layout, text and icon of the farm-selection header row, found by id in the inflated
 * view. Each click on the row calls back with the current adapter position and this holder,
 * leaving the handling to the caller.
 */
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.UI.Common.Controls.MultipleList;
using MILEZO.MOB.UI.Widget;
using System;
using TextView = MILEZO.MOB.UI.Widget.TextView;

namespace MILEZO.MOB.Plugins.Main.UI.LeftMenu
{
	public class LeftMenuFarmSelectionHeaderItemRowHolder : BaseRecyclerViewHolder
	{
		public RelativeLayout Layout { get; private set; }
		public ImageView Icon { get; private set; }
		public TextView Text { get; private set; }

		public LeftMenuFarmSelectionHeaderItemRowHolder(View view, Action<int, LeftMenuFarmSelectionHeaderItemRowHolder> viewClicked)
			: base(view)
		{
			Layout = view.FindViewById<RelativeLayout>(Resource.Id.left_menu_layout);
			Text = view.FindViewById<TextView>(Resource.Id.left_menu_select_farm_header_text);
			Icon = view.FindViewById<ImageView>(Resource.Id.left_menu_select_farm_header_icon);
			view.Click += (sender, e) => viewClicked(AdapterPosition, this);
		}
	}
}
