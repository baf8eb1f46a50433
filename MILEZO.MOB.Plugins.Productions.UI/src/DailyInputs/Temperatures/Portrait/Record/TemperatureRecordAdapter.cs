/*
 * Shows daily-input record rows for the temperature list, using one row layout for every item.
 * Each holder reports a tap as its current adapter position through ItemRowClicked, which the
 * owning fragment subscribes to. The adapter keeps no selection state of its own.
 */
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
using MILEZO.MOB.UI.Widget;
using System;
using System.Collections.Generic;
using TextView = MILEZO.MOB.UI.Widget.TextView;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Temperatures.Portrait.Record
{
	internal class TemperatureRecordAdapter : RecyclerView.Adapter
	{
		public enum ViewType
		{
			Row = 0
		}

		List<DailyInputRecordData> mDatas;
		/// <summary>
		/// A null value is stored as an empty list. The constructor goes through this setter, so
		/// Datas is never null after construction, and the list refreshes only on a reference
		/// change.
		/// </summary>
		public List<DailyInputRecordData> Datas
		{
			get { return mDatas; }
			set
			{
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
		public TemperatureRecordAdapter(List<DailyInputRecordData> items)
		{
			Datas = items;
		}

		public override int GetItemViewType(int position)
		{
			return (int)ViewType.Row;
		}
		public override int ItemCount
		{
			get
			{
				if (Datas != null)
				{
					return Datas.Count;
				}
				return 0;
			}
		}
		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			int rowType = GetItemViewType(position);
			switch ((ViewType)rowType)
			{
				case ViewType.Row:
					{
						DailyInputRecordData row = Datas[position];
						var sessionHolder = holder as ItemHolder;

						sessionHolder.MainTextView.Text = row.MainLabel;
						sessionHolder.DetailTextView.Text = row.DetailLabel;
						// An empty detail label removes that line instead of leaving a blank gap.
						sessionHolder.DetailTextView.Visibility = string.IsNullOrEmpty(row.DetailLabel) ? ViewStates.Gone : ViewStates.Visible;
						sessionHolder.RightTextView.Text = row.RightLabel;
						sessionHolder.LeftIcon.Visibility = ViewStates.Gone;
						// Only rows of type Record respond to taps and show the more icon; any
						// other type shows the controller icon and is not clickable.
						sessionHolder.ItemView.Clickable = (row.Type == RecordType.Record);
						if (row.Type == RecordType.Record)
						{
							sessionHolder.RightIcon.SetImageResource(Resource.Drawable.ico_misc_more);
						}
						else
						{
							sessionHolder.RightIcon.SetImageResource(Resource.Drawable.ico_controller);
						}
						break;
					}
			}
		}
		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			var viewHolderType = (ViewType)viewType;
			switch (viewHolderType)
			{
				case ViewType.Row:
					{
						View v = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.fragment_production_dailyinput_records_row, parent, false);
						var holder = new ItemHolder(v, RowView_Clicked);
						
						return holder;
					}
			}
			// GetItemViewType only ever returns Row, so this branch is not reached for this
			// adapter's items.
			return null;
		}
		void RowView_Clicked(int position)
		{
			ItemRowClicked?.Invoke(position);
		}

		public event Action<int> ItemRowClicked;

		private class ItemHolder : RecyclerView.ViewHolder
		{
			public TextView MainTextView { get; private set; }
			public TextView DetailTextView { get; private set; }
			public TextView RightTextView { get; private set; }
			public ImageView LeftIcon { get; private set; }
			public ImageView RightIcon { get; private set; }
			public ItemHolder(View view, Action<int> rowViewClicked) : base(view)
			{
				MainTextView = view.FindViewById<TextView>(Resource.Id.production_dailyinput_records_row_maintxt);
				DetailTextView = view.FindViewById<TextView>(Resource.Id.production_dailyinput_records_row_detailtxt);
				RightTextView = view.FindViewById<TextView>(Resource.Id.production_dailyinput_weight_records_row_righttxt);
				LeftIcon = view.FindViewById<ImageView>(Resource.Id.production_dailyinput_records_row_imgleft);
				RightIcon = view.FindViewById<ImageView>(Resource.Id.production_dailyinput_records_row_imgright);
				// AdapterPosition is read at tap time, so a recycled holder reports its current
				// row. The value can be RecyclerView.NoPosition, which the subscriber checks for.
				view.Click += (sender, e) => rowViewClicked(AdapterPosition);
			}
		}
	}
}
