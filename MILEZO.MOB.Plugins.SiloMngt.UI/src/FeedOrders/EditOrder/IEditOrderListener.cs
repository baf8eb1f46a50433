using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders;
using MILEZO.MOB.Data.FeedOrders.Orders;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.EditOrder
{
	/// <summary>
	/// IOrder listener.
	/// </summary>
	interface IEditOrderListener
	{
		/// <summary>
		/// Orders the info completed.
		/// </summary>
		/// <param name="data">Data.</param>
		void OrderInfoCompleted(FeedOrderObjectData data);

		/// <summary>
		/// Adds the order item.
		/// </summary>
		/// <param name="data">Data.</param>
		void AddOrderItem(FeedOrderObjectData data);

		/// <summary>
		/// Edits the order item.
		/// </summary>
		/// <param name="data">Data.</param>
		/// <param name="orderItem">Order item.</param>
		void EditOrderItem(FeedOrderObjectData data, OrderItem orderItem);

		/// <summary>
		/// Orders the item info completed.
		/// </summary>
		/// <param name="data">Data.</param>
		void OrderItemInfoCompleted(FeedOrderObjectData data);

		/// <summary>
		/// Edits the confirm order.
		/// </summary>
		/// <param name="data">Data.</param>
		void EditConfirmOrder(FeedOrderObjectData data);

		/// <summary>
		/// Closes the page.
		/// </summary>
		void ClosePage();
	}
}
