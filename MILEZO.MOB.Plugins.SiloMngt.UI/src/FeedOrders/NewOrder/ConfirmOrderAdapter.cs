/*
 * Shows the visible properties of a feed-order data object as rows in a RecyclerView. Every lookup
 * filters the property list by Metadata.Visible, so positions, item counts and change
 * notifications all count only visible properties. Holders come from the base adapter first, and
 * an order-item row is inflated only when the base returns none. Custom rows are bound here from
 * ComponentInfoProperty texts, and every other row type is left to the base adapter.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders.Property;
using MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.CustomHolder;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.NewOrder
{
    class ConfirmOrderAdapter : PropertyListAddAdapter
    {
        private FeedOrderObjectData mDatas;
        /// <summary>
        /// The setter replaces null with an empty FeedOrderObjectData and refreshes the whole list
        /// on every assignment.
        /// </summary>
        public FeedOrderObjectData Datas
        {
            get
            {
                return mDatas;
            }
            set
            {
                if (value == null)
                {
                    value = new FeedOrderObjectData();
                }

                mDatas = value;

                NotifyDataSetChanged();
            }
        }

        /// <summary>
        /// The position indexes the visible subset, not the full list; with properties A (hidden),
        /// B and C, position 1 returns C. The list is rescanned on each call.
        /// </summary>
        protected override IObjProperty GetItem(int position)
        {
            return Datas.PropertyList.Where(p => p.Metadata.Visible)
                                     .ElementAt(position);
        }

        public override int ItemCount
        {
            get
            {
                // Datas is null only until the setter first runs, because the setter never stores
                // null.
                if (Datas != null)
                {
                    return Datas.PropertyList.Count(p => p.Metadata.Visible);
                }
                return 0;
            }
        }

        /// <summary>
        /// Each changed id is mapped to its position among the visible properties. Ids that are
        /// hidden or not found are skipped.
        /// </summary>
        public override void NotifyPropertyChanged(List<string> propChangedList)
        {
            if (Datas == null)
            {
                return;
            }

            foreach (var propId in propChangedList)
            {
                var propIndex = Datas.PropertyList.Where(p => p.Metadata.Visible)
                                                  .ToList()
                                                  .FindIndex(p => p.Metadata.Id == propId);
                if (propIndex >= 0)
                {
                    NotifyItemChanged(propIndex);
                }
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // The base adapter is asked first, and the order-item layout is used only when it
            // returns null for this view type.
            RecyclerView.ViewHolder vh = base.OnCreateViewHolder(parent, viewType);
            if (vh == null)
            {
                var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.list_orderiteminfo_row, parent, false);
                vh = new OrderItemInfoItemHolder(view, null);
            }

            return vh;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            int viewType = GetItemViewType(position);

            if (viewType == (int)ViewType.Custom)
            {
                var property = GetItem(position);                
                var objViewState = GetViewState(property);
                // The computed state is stored under its id before binding, so the base adapter's
                // ViewStates stays current for custom rows.
                ViewStates[objViewState.Id] = objViewState;
                BindCustomRowView(holder, viewType, property, objViewState);
            }
            else
            {
                base.OnBindViewHolder(holder, position);
            }

        }

        void BindCustomRowView(RecyclerView.ViewHolder holder, int viewType, IObjProperty property, PropertyEditingState viewState)
        {
            // Custom rows are created by OnCreateViewHolder as OrderItemInfoItemHolder. The
            // property id is used as the row's content description.
            var customHolder = holder as OrderItemInfoItemHolder;
            customHolder.ItemView.ContentDescription = property.Metadata.Id;

            // Order lines are ComponentInfoProperty rows; a divider (also Custom in the base
            // adapter) gets the same row with empty texts.
            var propertyObj = property as ComponentInfoProperty;
            customHolder.TitleText.Text = propertyObj?.TitleInfo;
            customHolder.DetailText.Text = propertyObj?.DetailInfo;
            customHolder.ValueText.Text = propertyObj?.ValueInfo;
            // Rows bound here never show the right-hand image.
            customHolder.ImageRight.Visibility = Android.Views.ViewStates.Gone;
        }
    }
}
