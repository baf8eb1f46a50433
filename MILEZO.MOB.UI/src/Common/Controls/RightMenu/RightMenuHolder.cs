/*
 * View holder for a right-menu row that looks up its container, icon and text views and reports
 * clicks through the given callback.
 */
using System;
using Android.Content;
using Android.Widget;
using Android.Views;
using MILEZO.MOB.UI.Common.Controls.MultipleList;
using MILEZO.MOB.UI.Widget;

namespace MILEZO.MOB.UI.Common.Controls.RightMenu
{
	public class RightMenuHolder : BaseRecyclerViewHolder
	{
		public RelativeLayout Layout { get; private set; }
		public ImageView LeftIcon { get; private set; }
		public MILEZO.MOB.UI.Widget.TextView Text { get; private set; }

		public RightMenuHolder(View view, Action<int, BaseRecyclerViewHolder> viewClicked) : base(view)
		{
            Layout = view.FindViewById<RelativeLayout>(Resource.Id.right_menu_layout);
			LeftIcon = view.FindViewById<ImageView>(Resource.Id.right_menu_row_left_icon);
			Text = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.right_menu_row_text);

			// Passes AdapterPosition as read at click time, which is -1 when the holder has no
			// current position.
			view.Click += (sender, e) => viewClicked (AdapterPosition, this);
		}
	}
}
