/*
 * Binds daily-input record rows to a RecyclerView using a single row layout. Each row shows a main
 * label, a detail label and a right-hand label, an optional left icon looked up by name, and a
 * right icon chosen by record type. The owning fragment refreshes the list by assigning a new list
 * to Datas. A row tap goes from the ItemHolder click handler through RowView_Clicked to the
 * ItemRowClicked event, carrying the holder's current adapter position.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Portrait;
using MILEZO.MOB.UI.Widget;
using TextView = MILEZO.MOB.UI.Widget.TextView;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.WaterConsumptions.Portrait.Record
{
	internal class BaseWaterConsumptionRecordAdapter : RecyclerView.Adapter
	{
		/// <summary>
		/// Raised with the tapped row's adapter position, which can be RecyclerView.NoPosition if
		/// the row is no longer bound to an item; the fragment's handler checks for that.
		/// </summary>
		public event Action<int> ItemRowClicked;
		private Context mContext;
		private List<DailyInputRecordData> mDatas;

		public List<DailyInputRecordData> Datas
		{
			get { return mDatas; }
			set
			{
				// A null list is replaced with an empty one, so after construction Datas is never
				// null for ItemCount and OnBindViewHolder to index.
				if (value == null)
				{
					value = new List<DailyInputRecordData>();
				}

				// This is a reference comparison: assigning the same list instance again, even
				// after its contents changed, does not call NotifyDataSetChanged.
				if (mDatas != value)
				{
					mDatas = value;
					NotifyDataSetChanged();
				}
			}
		}

		public BaseWaterConsumptionRecordAdapter(
			Context context, List<DailyInputRecordData> items)
		{
			Datas = items;
			mContext = context;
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
			var viewType = GetItemViewType(position);
			switch ((ViewType)viewType)
			{
				case ViewType.Row:
				{
					var data = Datas[position];
					var viewHolder = holder as ItemHolder;
					viewHolder.MainTextView.Text = data.MainLabel;
					viewHolder.DetailTextView.Text = data.DetailLabel;
					// A null or empty detail label collapses the detail line instead of leaving a
					// blank gap.
					viewHolder.DetailTextView.Visibility = (string.IsNullOrEmpty(data.DetailLabel)) ? ViewStates.Gone : ViewStates.Visible;
					viewHolder.RightLabelTextView.Text = data.RightLabel;
						viewHolder.LeftIcon.Visibility = ViewStates.Gone;
					// Clickability and the right icon are set on every bind because holders are
					// recycled between rows of different record types: Record rows get the more
					// icon, the others get the controller icon.
					viewHolder.ItemView.Clickable = data.Type == RecordType.Record;

					if (data.Type == RecordType.Record)
					{
						viewHolder.RightIcon.SetImageResource(Resource.Drawable.ico_misc_more);
					}
					else
					{
						viewHolder.RightIcon.SetImageResource(Resource.Drawable.ico_controller);
					}

					// The drawable name is ico_common_ plus the lower-cased LeftIcon value; for
					// example "Tap" looks up ico_common_tap in this package, and GetIdentifier
					// returns 0 when no such drawable exists.
					if (Datas[position].LeftIcon != null)
					{
						var iconID = mContext.Resources.GetIdentifier("ico_common_" + Datas[position].LeftIcon.ToLower(), "drawable", mContext.PackageName);
						viewHolder.LeftIcon.SetImageResource(iconID);
						viewHolder.LeftIcon.Visibility = ViewStates.Visible;
					}
					else
					{
						viewHolder.LeftIcon.Visibility = ViewStates.Gone;
					}
				}
					break;
			}
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			RecyclerView.ViewHolder holder;
			switch ((ViewType)viewType)
			{
				case ViewType.Row:
				{
					// attachToRoot false lets the RecyclerView attach the row itself while the
					// inflated row still uses the parent's layout params.
					View rowView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.fragment_production_dailyinput_records_row, parent, false);
					holder = new ItemHolder(rowView, RowView_Clicked);
				}
					break;
				// Unknown view types yield a null holder; GetItemViewType returns only Row, so the
				// types this adapter reports always take the first branch.
				default:
				{
					holder = null;
				}
					break;
			}
			return holder;
		}

		private void RowView_Clicked(int position)
		{
			if (ItemRowClicked != null)
			{
				ItemRowClicked(position);
			}
		}

		public enum ViewType
		{
			Row
		}

		private class ItemHolder : RecyclerView.ViewHolder
		{
			public TextView MainTextView { get; private set; }

			public TextView DetailTextView { get; private set; }

			public TextView RightLabelTextView { get; private set; }

			public ImageView LeftIcon { get; private set; }

			public ImageView RightIcon { get; private set; }

			public ItemHolder(View view, Action<int> rowViewClicked)
				: base(view)
			{
				MainTextView =
					view.FindViewById<TextView>(Resource.Id.production_dailyinput_records_row_maintxt);
				DetailTextView =
					view.FindViewById<TextView>(Resource.Id.production_dailyinput_records_row_detailtxt);
				RightLabelTextView =
					view.FindViewById<TextView>(Resource.Id.production_dailyinput_weight_records_row_righttxt);
				LeftIcon =
					view.FindViewById<ImageView>(Resource.Id.production_dailyinput_records_row_imgleft);
				RightIcon =
					view.FindViewById<ImageView>(Resource.Id.production_dailyinput_records_row_imgright);

				// AdapterPosition is read at click time rather than captured at bind time, so the
				// index reflects later inserts or removals.
				view.Click += (sender, e) => {
					rowViewClicked(AdapterPosition);
				};
			}
		}
	}
}
