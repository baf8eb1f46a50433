/*
 * Holds the text view that displays an order amount limit in a RecyclerView row.
 */
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.CustomHolder
{
	public class OrderAmountLimitHolder : RecyclerView.ViewHolder
	{
		public TextView AmountLimitText { get; private set; }

		public OrderAmountLimitHolder(View view)
			: base(view)
		{
			AmountLimitText = view.FindViewById<TextView>(Resource.Id.amount_limit_txt);
		}
	}
}
