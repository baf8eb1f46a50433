/*
 * Binds each entry of a FeedOrderObjectData property list to an editable row showing title, detail
 * and value text, and reports a row's remove request by its position through ItemRemoveClicked.
 * Every row uses the same view type and layout, and each holder receives RemoveImage_Click when it
 * is created.
 */
using System;

using Android.Support.V7.Widget;
using Android.Views;
using Android.Content;
using Android.Graphics;
using Android.Text;

using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders.Property;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.CustomHolder;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.EditOrder
{
    internal class EditOrderItemListEditAdapter : RecyclerView.Adapter
    {
        #region Datas
        public FeedOrderObjectData Datas { get; set; }
        #endregion

        #region Event
        public event Action<int> ItemRemoveClicked;
        #endregion

        public override int GetItemViewType(int position)
        {
            return 0;
        }

        public override int ItemCount
        {
            get
            {
                // A null Datas counts as an empty list, so the list draws no rows before data
                // arrives.
                if (this.Datas == null)
                {
                    return 0;
                }

                return this.Datas.PropertyList.Count;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Every entry is cast to ComponentInfoProperty, and the holder is the
            // OrderItemInfoItemEditHolder that OnCreateViewHolder always creates.
            var itemInfo = this.Datas.PropertyList[position] as ComponentInfoProperty;
            OrderItemInfoItemEditHolder orderItemInfoholder = holder as OrderItemInfoItemEditHolder;

            // Holders are recycled across positions, so each bind sets the texts between
            // Uninitialize and Initialize on the holder.
            orderItemInfoholder.Uninitialize();
            
            orderItemInfoholder.TitleText.Text = itemInfo.TitleInfo;
            orderItemInfoholder.DetailText.Text = itemInfo.DetailInfo;
            orderItemInfoholder.ValueText.Text = itemInfo.ValueInfo;

            orderItemInfoholder.Initialize();
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View v = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.list_orderiteminfoedit_row, parent, false);

            OrderItemInfoItemEditHolder holder = new OrderItemInfoItemEditHolder(v, RemoveImage_Click);
            return holder;
        }

        /// <summary>
        /// The position comes from the holder; the adapter only raises the event, and with no
        /// subscriber the click is ignored.
        /// </summary>
        private void RemoveImage_Click(OrderItemInfoItemEditHolder viewHolder, int position)
        {
            if (this.ItemRemoveClicked != null)
            {
                this.ItemRemoveClicked(position);
            }
        }
    }
}
