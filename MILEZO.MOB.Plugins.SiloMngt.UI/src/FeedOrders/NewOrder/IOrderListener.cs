using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders;
using MILEZO.MOB.Data.FeedOrders.Orders;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.NewOrder
{
	/// <summary>
	/// IOrder listener.
	/// </summary>
    interface IOrderListener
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
		/// Confirms the order.
		/// </summary>
		/// <param name="data">Data.</param>
		void ConfirmOrder(FeedOrderObjectData data);

		/// <summary>
		/// Orders the success.
		/// </summary>
		void OrderSuccess(string email, string feedSupplierName);
		/// <summary>
		/// Closes the page.
		/// </summary>
		void ClosePage();
	}
}
