/*
 * Binds each entry of the data's property list to an edit row showing title, detail and value, and
 * turns a row's remove tap into an ItemRemoveClicked event carrying that row's position. All rows
 * share one view type, and the list is empty while no data is set.
 */
using System;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders.Property;
using MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.CustomHolder;
using MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.NewOrder;
using MILEZO.MOB.UI.Common.Controls.RecycleView;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.NewOrder
{
    class NewOrderItemListEditAdapter : RecyclerView.Adapter
    {
        public FeedOrderObjectData Datas { get; set; }

        /// <summary>
        /// Carries the position that the holder reports for the tapped row; nothing happens when no
        /// handler is attached.
        /// </summary>
        public event Action<int> ItemRemoveClicked;

        public override int GetItemViewType(int position)
        {
            return 0;
        }

        public override int ItemCount
        {
            get
            {
                // With no data the list is empty instead of throwing.
                if (Datas == null)
                    return 0;
                return Datas.PropertyList.Count;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            ComponentInfoProperty dataObject = Datas.PropertyList[position] as ComponentInfoProperty;
            OrderItemInfoItemEditHolder myHolder = holder as OrderItemInfoItemEditHolder;

            // Holders are reused across positions, so each is uninitialized before its texts are
            // replaced and initialized again afterwards.
            myHolder.Uninitialize();

            myHolder.TitleText.Text = dataObject.TitleInfo;
            myHolder.DetailText.Text = dataObject.DetailInfo;
            myHolder.ValueText.Text = dataObject.ValueInfo;

            myHolder.Initialize();
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context)
                .Inflate(Resource.Layout.list_orderiteminfoedit_row, parent, false);

            // Each holder gets the adapter's remove handler when it is created, so a tap reports
            // back through RemoveImage_Click.
            var itemholder = new OrderItemInfoItemEditHolder(itemView, RemoveImage_Click);

            return itemholder;
        }

        void RemoveImage_Click(OrderItemInfoItemEditHolder viewHolder, int position)
        {
            ItemRemoveClicked?.Invoke(position);
        }
    }
}
