/*
 * Lists category filters as text rows in a RecyclerView and marks one row as selected with orange
 * text and a visible tick. mSelectedPosition holds that row, and SetSelectedCategory moves it and
 * refreshes only the old and new rows. A tap goes from the holder through HolderClicked, which
 * selects the row before raising ItemRowClicked.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.UI.Widget;
namespace MILEZO.MOB.Plugins.ActivityLogMngt.UI.ActivityLog
{
	internal class FilterSelectionAdapter : RecyclerView.Adapter
	{
		List<Core.ResourcesData.ActivityLogs.CategoryTypeFilter> mDatas;

		public List<Core.ResourcesData.ActivityLogs.CategoryTypeFilter> Datas
		{
			get { return mDatas; }
			set
			{
				if (value == null) value = new List<Core.ResourcesData.ActivityLogs.CategoryTypeFilter>();
				if (mDatas != value)
				{
					mDatas = value;
					NotifyDataSetChanged();
				}
			}
		}

		public event Action<int> ItemRowClicked;

		/// <summary>
		/// -1 means no row is selected; the value is a list index, not a filter value.
		/// </summary>
		int mSelectedPosition = -1;

		public FilterSelectionAdapter(List<Core.ResourcesData.ActivityLogs.CategoryTypeFilter> datas)
		{
			Datas = datas;
		}

		public override int ItemCount
		{
			get
			{
				// No null check is needed here because the Datas setter replaces null with an
				// empty list.
				return Datas.Count;
			}
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			var row = Datas[position];

			var itemHolder = holder as ItemHolder;

			// Both branches set the colour and tick visibility, so a reused holder never keeps the
			// look of the row it showed before.
			if (mSelectedPosition == itemHolder.AdapterPosition)
			{
				itemHolder.TxtInfo.SetTextColor(ContextCompat.GetColorStateList(itemHolder.ItemView.Context, Resource.Drawable.app_textview_selector_orange));
				itemHolder.ImageTick.Visibility = ViewStates.Visible;
			}
			else
			{
				itemHolder.TxtInfo.SetTextColor(ContextCompat.GetColorStateList(itemHolder.ItemView.Context, Resource.Drawable.app_textview_selector_textblack));
				itemHolder.ImageTick.Visibility = ViewStates.Gone;
			}

			// A filter outside the four listed cases leaves the previous text of TxtInfo in place.
			switch (row)
			{
				case Core.ResourcesData.ActivityLogs.CategoryTypeFilter.All:
					itemHolder.TxtInfo.Text = Core.Resources.ActivityLogMngtStrings.ActivityCategoryTypeFilter_ShowAll;
					break;
				case Core.ResourcesData.ActivityLogs.CategoryTypeFilter.FarmOnly:
					itemHolder.TxtInfo.Text = Core.Resources.ActivityLogMngtStrings.ActivityCategoryTypeFilter_ShowFarmOnly;
					break;
				case Core.ResourcesData.ActivityLogs.CategoryTypeFilter.LocationOnly:
					itemHolder.TxtInfo.Text = Core.Resources.ActivityLogMngtStrings.ActivityCategoryTypeFilter_ShowLocationOnly;
					break;
				case Core.ResourcesData.ActivityLogs.CategoryTypeFilter.SiloOnly:
					itemHolder.TxtInfo.Text = Core.Resources.ActivityLogMngtStrings.ActivityCategoryTypeFilter_ShowSiloOnly;
					break;
			}
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.inputdialog_filterselection_row, parent, false);

			return new ItemHolder(itemView, HolderClicked);
		}

		/// <summary>
		/// Negative values skip the refresh, so passing -1 clears the tick. For example, moving
		/// from 1 to 3 redraws rows 1 and 3 and nothing else.
		/// </summary>
		public void SetSelectedCategory(int position)
		{
			var oldPosition = mSelectedPosition;
			mSelectedPosition = position;

			if (oldPosition >= 0) NotifyItemChanged(oldPosition);
			if (mSelectedPosition >= 0) NotifyItemChanged(mSelectedPosition);
		}

		/// <summary>
		/// The selection is updated before the event fires, so the adapter's selected position
		/// already matches the tapped row when handlers run.
		/// </summary>
		void HolderClicked(int position)
		{
			SetSelectedCategory(position);

			ItemRowClicked?.Invoke(position);
		}

		class ItemHolder : RecyclerView.ViewHolder
		{
			public ImageView ImageTick { get; private set; }
			public MILEZO.MOB.UI.Widget.TextView TxtInfo { get; private set; }

			public ItemHolder(View view, Action<int> holderClicked) : base(view)
			{
				ImageTick = view.FindViewById<ImageView>(Resource.Id.filterselection_row_tick);
				TxtInfo = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.filterselection_row_info);

				view.Click += (sender, e) => holderClicked(AdapterPosition);
			}
		}
	}
}
