/*
 * Holds the views of a farm-name row, found once by id in the inflated layout. A click anywhere on
 * the row is sent to the callback together with the holder's adapter position.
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
	public class LeftMenuFarmNameItemRowHolder : BaseRecyclerViewHolder
	{
		public RelativeLayout Layout { get; private set; }
		public ImageView Icon { get; private set; }
		public ImageView WarningImage { get; private set; }
		public TextView Text { get; private set; }

		/// <summary>
		/// The item passes an Action&lt;int, BaseRecyclerViewHolder&gt;, which fits this parameter
		/// through delegate contravariance.
		/// </summary>
		public LeftMenuFarmNameItemRowHolder(View view, Action<int, LeftMenuFarmNameItemRowHolder> viewClicked)
			: base(view)
		{
			Layout = view.FindViewById<RelativeLayout>(Resource.Id.left_menu_layout);
			Text = view.FindViewById<TextView>(Resource.Id.left_menu_farm_name_text);
			Icon = view.FindViewById<ImageView>(Resource.Id.left_menu_farm_name_icon);
			WarningImage = view.FindViewById<ImageView>(Resource.Id.left_menu_warning_icon);
			// AdapterPosition is read when the click happens, so a row moved after binding still
			// reports its current index.
			view.Click += (sender, e) => viewClicked(AdapterPosition, this);
		}
	}
}
