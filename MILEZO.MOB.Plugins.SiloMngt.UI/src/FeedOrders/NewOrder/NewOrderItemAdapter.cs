/*
 * Lists only the visible properties of a feed order. Row types the base adapter recognizes go to
 * it, and the rest become an amount-limit row that shows the property's display name. Assigning
 * Datas turns null into an empty order and redraws the whole list.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;

using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders;
using MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.CustomHolder;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.NewOrder
{
	internal class NewOrderItemAdapter : PropertyListAddAdapter
	{
		FeedOrderObjectData mDatas = null;
		public FeedOrderObjectData Datas
		{
			get
			{
				return this.mDatas;
			}
			set
			{
				// Make sure we don't pass any null key object
				if(value == null)
				{
					// Null is replaced so that GetItem and ItemCount never dereference a null
					// order.
					value = new FeedOrderObjectData();
				}

				this.mDatas = value;
				this.NotifyDataSetChanged();
			}
		}

		#region implementation of PropertyListAddAdapter

		protected override IObjProperty GetItem(int position)
		{
			// Position counts visible properties only. For example, with [A visible, B hidden, C
			// visible], position 1 returns C, which matches ItemCount's count.
			return Datas.PropertyList.Where(p => p.Metadata.Visible).ElementAt(position);
		}

		public override int ItemCount
		{
			get
			{
				if(Datas != null)
				{
					return Datas.PropertyList.Count(p => p.Metadata.Visible);
				}
				return 0;
			}
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			// A null holder from the base class means it does not handle this view type, so the
			// amount-limit layout is used instead.
			var vHolder = base.OnCreateViewHolder(parent, viewType);
			if(vHolder == null)
			{
				var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.list_orderamountlimit_row, parent, false);
				vHolder = new OrderAmountLimitHolder(itemView);
			}
			return vHolder;
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			var viewType = this.GetItemViewType(position);
			if(viewType == (int)ViewType.Custom)
			{
				var item = GetItem(position);
				// Storing the state under its id keeps it across rebinding and lets the fragment
				// save it.
				var viewState = GetViewState(item);
				ViewStates[viewState.Id] = viewState;

				BindCustomRowView(holder, viewType, item, viewState);
			}
			else
			{
				base.OnBindViewHolder(holder, position);
			}
		}

		private void BindCustomRowView(RecyclerView.ViewHolder holder, int viewType, IObjProperty property, PropertyEditingState viewState)
		{
			var vHolder = holder as OrderAmountLimitHolder;
			vHolder.AmountLimitText.Text = property.Metadata.DisplayName;
		}
		#endregion implementation of PropertyListAddAdapter
	}
}
