/*
 * Row holder for a read-only order item info entry with title, detail, value and a right-hand
 * image. When a callback is supplied, a tap on the whole row passes the adapter position as read
 * at the moment of the tap. Without a callback the row does not handle taps.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.CustomHolder
{
	public class OrderItemInfoItemHolder : RecyclerView.ViewHolder
	{
		public TextView TitleText { get; private set; }
		public TextView DetailText { get; private set; }
		public TextView ValueText { get; private set; }
		public ImageView ImageRight { get; private set; }

		public OrderItemInfoItemHolder(View view, Action<int> rowViewClicked)
			: base(view)
		{
			TitleText = view.FindViewById<TextView>(Resource.Id.list_orderiteminfo_row_title);
			DetailText = view.FindViewById<TextView>(Resource.Id.list_orderiteminfo_row_detail);
			ValueText = view.FindViewById<TextView>(Resource.Id.list_orderiteminfo_row_value);
			ImageRight = view.FindViewById<ImageView>(Resource.Id.list_orderiteminfo_row_imgright);
			
			if (rowViewClicked != null)
			{
				view.Click += (sender, e) => rowViewClicked(AdapterPosition);
			}
		}
	}
}
