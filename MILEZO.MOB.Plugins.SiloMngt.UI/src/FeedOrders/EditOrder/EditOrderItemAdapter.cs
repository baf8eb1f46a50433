/*
 * Shows only the visible entries of a feed order's property list, so counts and positions both
 * refer to that filtered subset. Rows of the Custom view type use an OrderAmountLimitHolder,
 * created here when the base adapter supplies no holder, and are bound with the property's display
 * name. Every other row type is handled by the base adapter.
 */
using System;
using System.Linq;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Data.FeedOrders.Orders;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders.Property;
using MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.CustomHolder;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.EditOrder
{
    // Custom Adapter to override the OnBindViewHolder with more customized behavior
    class EditOrderItemAdapter : PropertyListAddAdapter
    {
        FeedOrderObjectData mDatas;

        #region Data source
        /// <summary>
        /// Declared with new, so this hides the base member and is reached only through a reference
        /// typed as this adapter.
        /// </summary>
        public new FeedOrderObjectData Datas
        {
            get
            {
                return mDatas;
            }

            set
            {
                // An empty FeedOrderObjectData replaces null, so lookups after any assignment
                // never see a null source; before the first assignment ItemCount returns 0.
                if (value is null)
                    value = new FeedOrderObjectData();
                mDatas = value;
                NotifyDataSetChanged();
            }
        }
        #endregion

        #region RecyclerView methods
        protected override IObjProperty GetItem(int position)
        {
            // Position counts visible items only: with Visible flags [true, false, true], position
            // 1 returns the third property.
            return Datas.PropertyList.Where(p => p.Metadata.Visible).ElementAt(position);
        }

        public override int ItemCount
        {
            get
            {
                return Datas != null ? Datas.PropertyList.Where(p => p.Metadata.Visible).Count() : 0;
            }
        }


        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            RecyclerView.ViewHolder holder = base.OnCreateViewHolder(parent, viewType);

            // A null from the base means it builds no holder for this view type.
            if (holder is null)
            {
                View row = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.list_orderamountlimit_row, parent, false);
                holder = new OrderAmountLimitHolder(row);
            }
            return holder;

        }


        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            int viewType = GetItemViewType(position);

            if (viewType == (int)ViewType.Custom)
            {
                IObjProperty property = GetItem(position);
                PropertyEditingState viewState = GetViewState(property);
                // Records the state under its Id before binding, overwriting any earlier state for
                // that property.
                ViewStates[viewState.Id] = viewState;
                BindCustomRowView(holder, viewType, property, viewState);
            }
            else
            {
                base.OnBindViewHolder(holder, position);
            }
        }


        private void BindCustomRowView(RecyclerView.ViewHolder holder, int viewType, IObjProperty property, PropertyEditingState viewState)
        {
            // Relies on OnCreateViewHolder having produced an OrderAmountLimitHolder for Custom
            // rows.
            OrderAmountLimitHolder orderAmountLimitHolder = holder as OrderAmountLimitHolder;
            orderAmountLimitHolder.AmountLimitText.Text = property.Metadata.DisplayName;
        }

        #endregion
    }
}
