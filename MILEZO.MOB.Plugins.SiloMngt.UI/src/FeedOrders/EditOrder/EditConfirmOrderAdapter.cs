/*
 * Shows a feed order's visible properties as rows in a RecyclerView for editing or confirming an
 * order. Only properties whose Metadata.Visible is true are counted, so every adapter position is
 * an index into that filtered sequence, not into PropertyList itself. Rows of the Custom view type
 * are drawn as plain info rows from a ComponentInfoProperty, and all other rows are left to the
 * base edit adapter. Assigning Datas redraws every row, while NotifyPropertyChanged redraws only
 * the rows whose property ids changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Graphics;
using Android.Text;
using Android.Support.V4.Content;

using MILEZO.MOB.UI;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders.Property;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Common.Controls;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.CustomHolder;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.EditOrder
{
	class EditConfirmOrderAdapter : PropertyListEditAdapter
	{
        private FeedOrderObjectData mDatas;
        public FeedOrderObjectData Datas
        {
            get { return mDatas; }
            set
            {
                // A null assignment becomes an empty order object, so GetItem and
                // NotifyPropertyChanged never dereference null once Datas has been set.
                if (value == null)
                    value = new FeedOrderObjectData();
                mDatas = value;
                NotifyDataSetChanged();
            }
        }

        protected override IObjProperty GetItem(int position)
        {
            // Position counts only visible properties: with PropertyList [A visible, B hidden, C
            // visible], position 1 returns C. The filter runs again on every call.
            return Datas.PropertyList.Where(p => p.Metadata.Visible).ElementAt(position);
        }

        public override int ItemCount 
        {
            get 
            { 
                // Before Datas is first assigned, mDatas is still null, so the list shows no rows.
                if(Datas != null)
                    return Datas.PropertyList.Count(p => p.Metadata.Visible);
                return 0;
            }
        }

        public override void NotifyPropertyChanged(List<string > propChangedList)
        {
            if (Datas == null)
                return;

            foreach (var propId in propChangedList)
            {
                // The index is taken from the same visible-only list that GetItem uses, so it
                // matches adapter positions. In the example above, id C maps to row 1. Hidden or
                // unknown ids give -1 and are skipped, and for duplicate ids only the first match
                // is refreshed.
                var index = Datas.PropertyList.Where(p => p.Metadata.Visible).ToList().FindIndex(p => p.Metadata.Id == propId);
                if (index >= 0)
                {
                    NotifyItemChanged(index);
                }
            }

        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var holder = base.OnCreateViewHolder(parent, viewType);
            // A null holder means the base adapter does not build this view type, so the info row
            // layout is used. It is inflated unattached because RecyclerView attaches it itself.
            if (holder == null)
            {
                View v = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.list_orderiteminfo_row, parent, false);
                holder = new OrderItemInfoItemHolder(v, null);
            }

            return holder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var vieyType = GetItemViewType(position);
            if (vieyType == (int)ViewType.Custom)
            {
                var property = GetItem(position);
                var viewState = GetViewState(property);
                // The view state is stored under its id before binding, so ViewStates stays
                // current for custom rows just as the base adapter keeps it for other rows.
                ViewStates[viewState.Id] = viewState;
                BindCustomRowView(holder, vieyType, property, viewState);
            }
            else
            {
                base.OnBindViewHolder(holder, position);
            }

        }

        private void BindCustomRowView(RecyclerView.ViewHolder holder, int viewType, IObjProperty property, PropertyEditingState viewState)
        {
            OrderItemInfoItemHolder h = holder as OrderItemInfoItemHolder;

            // The binding expects a ComponentInfoProperty bound to an OrderItemInfoItemHolder. The
            // right-hand image is hidden on every bind because holders are recycled.
            h.ItemView.ContentDescription = property.Metadata.Id;
            var p = property as ComponentInfoProperty;
            h.TitleText.Text = p.TitleInfo;
            h.DetailText.Text = p.DetailInfo;
            h.ValueText.Text = p.ValueInfo;
            h.ImageRight.Visibility = global::Android.Views.ViewStates.Gone;
        }

    }
}
