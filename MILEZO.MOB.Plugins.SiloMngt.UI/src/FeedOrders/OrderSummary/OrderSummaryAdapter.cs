/*
 * Lists the visible properties of a FeedOrderObjectData. Every position counts only properties
 * whose metadata is visible, so item lookup, item count and change notification all use the same
 * filtered order. Custom-type rows are bound to an OrderItemInfoItemHolder that shows title,
 * detail and value texts. Every other row type is handled by the base adapter.
 */
using System.Linq;
using System.Collections.Generic;

using Android.Support.V7.Widget;
using Android.Views;

using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders.Property;
using MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.CustomHolder;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.OrderSummary
{
    class OrderSummaryAdapter : PropertyListAddAdapter
    {
        private FeedOrderObjectData mDatas;
        public FeedOrderObjectData Datas
        {
            get { return mDatas; }
            set
            {
                // Null is replaced with an empty object, so GetItem and NotifyPropertyChanged
                // never dereference null once data has been set; ItemCount still checks for null
                // before the first assignment.
                mDatas = value ?? new FeedOrderObjectData();
                NotifyDataSetChanged();
            }
        }

        protected override Data.Property.IObjProperty GetItem(int position)
        {
            // Positions skip hidden properties: with A visible, B hidden and C visible, position 1
            // returns C.
            return Datas.PropertyList.Where(p => p.Metadata.Visible).ElementAt(position);
        }

        public override int ItemCount
        {
            get
            {
                if (Datas != null)
                {
                    return Datas.PropertyList.Count(p => p.Metadata.Visible);
                }
                else
                {
                    return 0;
                }
            }
        }

        public override void NotifyPropertyChanged(List<string> propChangedList)
        {
            foreach (string propId in propChangedList)
            {
                // Finds the position in the same visible-only list; an id that is hidden or absent
                // gives -1 and is skipped.
                int position = Datas.PropertyList.Where(p => p.Metadata.Visible).ToList()
                                      .FindIndex(p => p.Metadata.Id == propId);
                if (position >= 0)
                {
                    NotifyItemChanged(position);
                }
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // The base adapter gets the first chance; a null holder means it does not handle this
            // view type, so an order-item row is inflated.
            var holder = base.OnCreateViewHolder(parent, viewType);
            if (holder == null)
            {
                var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.list_orderiteminfo_row, parent, false);
                holder = new OrderItemInfoItemHolder(itemView, null);
            }
            return holder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            int viewType = this.GetItemViewType(position);
            if (viewType == (int)ViewType.Custom)
            {
                var property = GetItem(position);
                var viewState = GetViewState(property);
                // Stores the row's state under its id, so a later bind of the same property
                // overwrites the entry rather than adding one.
                ViewStates[viewState.Id] = viewState;
                BindCustomRowView(holder, viewType, property, viewState);
            }
            else
            {
                base.OnBindViewHolder(holder, position);
            }
        }

        private void BindCustomRowView(RecyclerView.ViewHolder holder, int viewType, Data.Property.IObjProperty property, PropertyEditingState viewState)
        {
            var vh = holder as OrderItemInfoItemHolder;

            vh.ItemView.ContentDescription = property.Metadata.Id;

            // Order lines are ComponentInfoProperty rows; a divider (also Custom in the base
            // adapter) gets the same row with empty texts.
            var customProperty = property as ComponentInfoProperty;
            vh.TitleText.Text = customProperty?.TitleInfo;
            vh.DetailText.Text = customProperty?.DetailInfo;
            vh.ValueText.Text = customProperty?.ValueInfo;

            // The right-hand image is hidden on every custom row.
            vh.ImageRight.Visibility = Android.Views.ViewStates.Gone;
        }
    }
}
