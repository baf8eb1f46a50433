/*
 * Feeds daily input records to a RecyclerView as one kind of row. Each row gets its labels, a
 * right icon chosen by record type and an optional left icon looked up by name. A tap goes from
 * the row's view through the holder, which reads its current adapter position, to RowView_Clicked
 * and then to the ItemRowClicked event that the owning fragment subscribes to. The list given to
 * the constructor or the Datas setter is stored by reference, so its owner and the adapter work on
 * the same list object.
 */
using System;
using System.Collections.Generic;
using Android.Support.V7.Widget;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
using Android.Support.V7.Widget.Helper;
using Android.Views;
using MILEZO.MOB.UI.Common.Controls.RecycleView;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Widget;
using Android.Widget;
using Android.Content;
using Android.App;
using Android.Graphics;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.FeedConsumptions.Portrait.Record
{
	class BaseFeedConsumptionRecordAdapter : RecyclerView.Adapter
	{
		public enum ViewType { Row = 0 }

		List<DailyInputRecordData> mDatas;
		public List<DailyInputRecordData> Datas
		{
			get { return mDatas; }
			set
			{
				// A null list becomes an empty one, so ItemCount and the indexing in
				// OnBindViewHolder never see null. A refresh fires only when a different list
				// object is assigned, so editing the current list in place does not redraw.
				if (value == null)
				{
					value = new List<DailyInputRecordData>();
				}
				if (mDatas != value)
				{
					mDatas = value;
					NotifyDataSetChanged();
				}
			}
		}

		Context mContext;

		public event Action<int> ItemRowClicked;

		public BaseFeedConsumptionRecordAdapter(Context context, List<DailyInputRecordData> items)
		{
			Datas = items;
			mContext = context;
		}

		////The GetItemViewType is overridden to return the type of row a recycler view cell has.  Each type of row View in our list must be differentiable by some basis.
		///The basis can be viewType integer flag or unique view positions in the list.
		public override int GetItemViewType(int position)
		{
			// Every position reports Row, so OnCreateViewHolder and OnBindViewHolder take the Row
			// branch for all items.
			return (int)ViewType.Row;
		}


		public override int ItemCount
		{
			get
			{
				if (Datas != null)
					return Datas.Count;
				return 0;
			}
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			int viewType = GetItemViewType(position);
			ViewType listHolderType = (ViewType)viewType;
			switch (listHolderType)
			{
				case ViewType.Row:
					var rowData = Datas[position];
					//UI
					var rowHolder = holder as ItemHolder;
					rowHolder.MainTextView.Text = rowData.MainLabel;
					rowHolder.DetailTextView.Text = rowData.DetailLabel;
					rowHolder.DetailTextView.Visibility = string.IsNullOrEmpty(rowData.DetailLabel) ? ViewStates.Gone : ViewStates.Visible;
					rowHolder.RightLabelTextView.Text = rowData.RightLabel;
					rowHolder.LeftIcon.Visibility = ViewStates.Gone;
					// Only rows of type Record can be tapped, and they get the more icon; any
					// other type shows the controller icon and ignores taps.
					rowHolder.ItemView.Clickable = rowData.Type == RecordType.Record;
					if (rowData.Type == RecordType.Record)
					{
						rowHolder.RightIcon.SetImageResource(Resource.Drawable.ico_misc_more);
					}
					else
					{
						rowHolder.RightIcon.SetImageResource(Resource.Drawable.ico_controller);
					}
					if (Datas[position].LeftIcon != null)
					{
						// The drawable is found by name, e.g. LeftIcon "Feed" looks up
						// ico_common_feed; GetIdentifier returns 0 when no such drawable exists.
						int iconResId = mContext.Resources.GetIdentifier("ico_common_" + Datas[position].LeftIcon.ToLower(), "drawable", mContext.PackageName);
						rowHolder.LeftIcon.SetImageResource(iconResId);
						rowHolder.LeftIcon.Visibility = ViewStates.Visible;
					}
					else
					{
						rowHolder.LeftIcon.Visibility = ViewStates.Gone;
					}
					break;
			}
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			ViewType listHolderType = (ViewType)viewType;
			View theView;
			RecyclerView.ViewHolder viewHolder;
			switch (listHolderType)
			{
				case ViewType.Row:
					//we are using one cell/item view here but you could have more
					theView = Android.Views.LayoutInflater.From(parent.Context)
						.Inflate(Resource.Layout.fragment_production_dailyinput_records_row, parent, false);

					// Passes the adapter's forwarding method, so every holder reports through the
					// single ItemRowClicked event.
					viewHolder = new ItemHolder(theView, RowView_Clicked);
					break;

				default:
					theView = null;
					viewHolder = null;
					break;
			}
			return viewHolder;
		}

		void RowView_Clicked(int position)
		{
			ItemRowClicked?.Invoke(position);
		}

		//first/top Cell items
		class ItemHolder : RecyclerView.ViewHolder
		{
			public MILEZO.MOB.UI.Widget.TextView MainTextView { get; private set; }
			public MILEZO.MOB.UI.Widget.TextView DetailTextView { get; private set; }
			public MILEZO.MOB.UI.Widget.TextView RightLabelTextView { get; private set; }
			public ImageView LeftIcon { get; private set; }
			public ImageView RightIcon { get; private set; }

			public ItemHolder(View view, Action<int> rowViewClicked)
				: base(view)
			{
				// Locate and cache view references:
				MainTextView = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.production_dailyinput_records_row_maintxt);
				DetailTextView = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.production_dailyinput_records_row_detailtxt);
				RightLabelTextView = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.production_dailyinput_weight_records_row_righttxt);
				LeftIcon = view.FindViewById<ImageView>(Resource.Id.production_dailyinput_records_row_imgleft);
				RightIcon = view.FindViewById<ImageView>(Resource.Id.production_dailyinput_records_row_imgright);

				// AdapterPosition is read at tap time rather than captured now, because holders
				// are reused for other positions as the list scrolls.
				view.Click += (sender, e) => rowViewClicked(AdapterPosition);
			}


		}
	}
}
