using System;
using Android.Support.V7.Widget;
using Android.Views;
#if MOCK



#else

using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders.Property;
using MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.CustomHolder;

#endif


namespace MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.EditOrder
{
    class EditOrderItemListViewAdapter : RecyclerView.Adapter
    {
        #region Events
        public event Action<string> ItemRowClicked;
        #endregion
        #region Data source
        public FeedOrderObjectData Datas { get; set; }
        #endregion

        #region RecyclerView methods
        public override int GetItemViewType(int position)
        {
            return 0;
        }


        public override int ItemCount
        {
            get
            {
                return Datas != null ? Datas.PropertyList.Count : 0;
            }
        }


        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View row = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.list_orderiteminfo_row, parent, false);
            OrderItemInfoItemHolder vh = new OrderItemInfoItemHolder(row, RowView_Clicked);
            return vh;

        }


        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            ComponentInfoProperty infoProp = Datas.PropertyList[position] as ComponentInfoProperty;
            OrderItemInfoItemHolder infoHolder = holder as OrderItemInfoItemHolder;
            infoHolder.TitleText.Text = infoProp.TitleInfo;
            infoHolder.DetailText.Text = infoProp.DetailInfo;
            infoHolder.ValueText.Text = infoProp.ValueInfo;

            infoHolder.ImageRight.SetImageResource(Resource.Drawable.ico_misc_more);
            infoHolder.ImageRight.SetColorFilter(new global::Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(infoHolder.ItemView.Context, Resource.Color.cell_divider)));
        }


        void RowView_Clicked(int position)
        {
            if (position == RecyclerView.NoPosition)
            {
                return;
            }
            ComponentInfoProperty infoProp = Datas.PropertyList[position] as ComponentInfoProperty;
            ItemRowClicked?.Invoke(infoProp.Obj.Id);
        }

        #endregion
    }
}
