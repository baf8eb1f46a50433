/*
 * Row holder for an editable order item info entry with title, detail, value and a remove icon.
 * The owner wires and unwires the remove tap through Initialize and Uninitialize. A tap passes
 * this holder and its current adapter position to the listener given at construction.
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
	public class OrderItemInfoItemEditHolder : RecyclerView.ViewHolder
	{
		public TextView TitleText { get; private set; }
		public TextView DetailText { get; private set; }
		public TextView ValueText { get; private set; }
		public ImageView RemoveImage { get; private set; }

		private Action<OrderItemInfoItemEditHolder, int> mRemoveListener;

		public OrderItemInfoItemEditHolder(View view, Action<OrderItemInfoItemEditHolder, int> removeListener)
			: base(view)
		{
			TitleText = view.FindViewById<TextView>(Resource.Id.list_orderiteminfoedit_row_title);
			DetailText = view.FindViewById<TextView>(Resource.Id.list_orderiteminfoedit_row_detail);
			ValueText = view.FindViewById<TextView>(Resource.Id.list_orderiteminfoedit_row_value);
			RemoveImage = view.FindViewById<ImageView>(Resource.Id.list_orderiteminfoedit_row_remove);

			mRemoveListener = removeListener;
		}

		/// <summary>
		/// Calls must alternate with Uninitialize. Two Initialize calls in a row attach the handler
		/// twice, so one tap would reach the listener twice.
		/// </summary>
		public void Initialize()
		{
			RemoveImage.Click += RemoveImage_Click;
		}

		public void Uninitialize()
		{
			RemoveImage.Click -= RemoveImage_Click;
		}

		private void RemoveImage_Click(object sender, EventArgs e)
		{
			// During layout changes or after removal the position is negative, and the tap is
			// dropped.
			if (AdapterPosition >= 0)
			{
				mRemoveListener(this, AdapterPosition);
			}
		}
	}
}
