/*
 * Binds a list of daily-input records to RecyclerView rows and reports row taps by position.
 * Setting Datas swaps the list and calls NotifyDataSetChanged, so the RecyclerView asks ItemCount
 * and OnBindViewHolder again. OnCreateViewHolder inflates a row and hands its ItemHolder the
 * RowView_Clicked callback. A tap sends the holder's current AdapterPosition through
 * RowView_Clicked to ItemRowClicked subscribers.
 */
using System;
using System.Collections.Generic;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
using MILEZO.MOB.UI.Widget;
using Android.Support.V7.Widget;
using Android.Widget;
using Android.Views;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Humidities.Portrait.Record
{
	internal class HumidityRecordAdapter : RecyclerView.Adapter
	{
		#region Variables

		/// <summary>
		/// After the constructor runs this is never null, because the setter replaces null with an
		/// empty list.
		/// </summary>
		private List<DailyInputRecordData> mDatas;
		#endregion

		#region Public Properties

		/// <summary>
		/// Null is normalised to an empty list, so ItemCount and OnBindViewHolder never see null.
		/// </summary>
		public List<DailyInputRecordData> Datas
		{
			get => mDatas;
			set
			{
				if(value == null)
				{
					value = new List<DailyInputRecordData>();
				}
				// The check compares references, so assigning the same list instance again, even
				// after changing its contents, does not refresh the rows.
				if (mDatas != value)
				{
					mDatas = value;
					NotifyDataSetChanged();
				}
			}
		}


		#endregion

		#region Click Handles
		/// <summary>
		/// Raised with the adapter position of the tapped row. Subscribers index their own copy of
		/// the list with it.
		/// </summary>
		public event Action<int> ItemRowClicked;

		#endregion

		#region Constructors

		public HumidityRecordAdapter(List<DailyInputRecordData> datas)
		{
			Datas = datas;
		}

		#endregion

		#region ICustomAdapter Overrides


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

		#endregion

		#region RecyclerView.Adapter Overrides

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			// The position is always below ItemCount, so it indexes the current list directly.
			var record = Datas[position];
			var item = holder as ItemHolder;

			item.MainTextView.Text = record.MainLabel;
			item.DetailTextView.Text = record.DetailLabel;
			// An empty or null detail label collapses its line instead of leaving a blank gap.
			item.DetailTextView.Visibility = string.IsNullOrEmpty(record.DetailLabel) ? ViewStates.Gone : ViewStates.Visible;
			item.RightTextView.Text = record.RightLabel;

			// The left icon is hidden on every row, whatever the record type.
			item.LeftIcon.Visibility = ViewStates.Gone;
			// Only Record rows react to taps and show the "more" icon. All other types show the
			// controller icon.
			item.ItemView.Clickable = record.Type == RecordType.Record ? true : false;

			if (record.Type == RecordType.Record)
			{
				item.RightIcon.SetImageResource(Resource.Drawable.ico_misc_more);
			}
			else
			{
				item.RightIcon.SetImageResource(Resource.Drawable.ico_controller);
			}
			
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			View itemView = LayoutInflater.From(parent.Context).
						Inflate(Resource.Layout.fragment_production_dailyinput_records_row, parent, false);

			// Each holder reports taps through the adapter, so subscribers attach once to
			// ItemRowClicked rather than to every row.
			return new ItemHolder(itemView, RowView_Clicked);
		}

		#endregion

		#region Events
		/// <summary>
		/// If nothing is subscribed, the tap is dropped.
		/// </summary>
		private void RowView_Clicked(int position)
		{
			ItemRowClicked?.Invoke(position);
		}

		#endregion

		#region Item Holder Class

		class ItemHolder : RecyclerView.ViewHolder
		{
			#region Constructors

			/// <summary>
			/// AdapterPosition is read when the tap happens, not when the holder is built, so a
			/// reused holder reports its current row. It can be RecyclerView.NoPosition.
			/// </summary>
			public ItemHolder(View view, Action<int> rowViewClicked) : base(view)
			{
				this.MainTextView = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.production_dailyinput_records_row_maintxt);
				this.DetailTextView = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.production_dailyinput_records_row_detailtxt);
				this.RightTextView = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.production_dailyinput_weight_records_row_righttxt);
				this.LeftIcon = view.FindViewById<ImageView>(Resource.Id.production_dailyinput_records_row_imgleft);
				this.RightIcon = view.FindViewById<ImageView>(Resource.Id.production_dailyinput_records_row_imgright);

				//Click Events
				view.Click += (sender, e) => rowViewClicked?.Invoke(AdapterPosition);
			}

			#endregion

			#region Controls

			public MILEZO.MOB.UI.Widget.TextView MainTextView { get; private set; }

			public MILEZO.MOB.UI.Widget.TextView DetailTextView { get; private set; }

			public MILEZO.MOB.UI.Widget.TextView RightTextView { get; private set; }

			public ImageView LeftIcon { get; private set; }

			public ImageView RightIcon { get; private set; }

			#endregion
		}

		#endregion
	}
}
