/*
 * Binds the read-only order item rows. Each row shows the title, detail and value of the
 * ComponentInfoProperty at its index in Datas.PropertyList, plus a "more" icon on the right. A row
 * click is turned into the Id of that property's Obj and raised through ItemRowClicked, which the
 * list fragment uses to open the item.
 */
using System;

using Android.Graphics;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders.Property;
using MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.CustomHolder;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.NewOrder
{
    internal class NewOrderItemListViewAdapter : RecyclerView.Adapter
    {
        public FeedOrderObjectData Datas { get; set; }

        public event Action<string> ItemRowClicked;

        public override int GetItemViewType(int position)
        {
            return base.GetItemViewType(position);
        }

        /// <summary>
        /// The row count follows PropertyList, not OrderItemObjs, and is zero when no data is set.
        /// </summary>
        public override int ItemCount
        {
            get
            {
                if (Datas != null)
                {
                    return Datas.PropertyList.Count;
                }

                return 0;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).
                Inflate(Resource.Layout.list_orderiteminfo_row, parent, false);

            OrderItemInfoItemHolder vh = new OrderItemInfoItemHolder(itemView, RowView_Clicked);
            return vh;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Every entry in PropertyList is cast to ComponentInfoProperty to read its three
            // texts.
            var infoProp = Datas.PropertyList[position] as ComponentInfoProperty;
            OrderItemInfoItemHolder vh = holder as OrderItemInfoItemHolder;
            vh.TitleText.Text = infoProp.TitleInfo;
            vh.DetailText.Text = infoProp.DetailInfo;
            vh.ValueText.Text = infoProp.ValueInfo;
            vh.ImageRight.SetImageResource(Resource.Drawable.ico_misc_more);
            vh.ImageRight.SetColorFilter(new Color(ContextCompat.GetColor(vh.ItemView.Context, Resource.Color.cell_divider)));
        }

        void RowView_Clicked(int position)
        {
            // NoPosition is not a valid index, so such a click is dropped before PropertyList is
            // read.
            if (position == RecyclerView.NoPosition)
            {
                return;
            }
            var infoProp = Datas.PropertyList[position] as ComponentInfoProperty;

            // With no subscribers the click is ignored.
            if (ItemRowClicked != null)
            {
                ItemRowClicked(infoProp.Obj.Id);
            }
        }
    }
}
