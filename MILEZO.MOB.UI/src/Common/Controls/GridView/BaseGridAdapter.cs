/*
 * Flattens a sectioned GridDataSet into list positions for an Android list. When a subclass turns
 * NeedDisplaySection on, each section gets one header item before its rows. Count, GetItem,
 * GetActualPosition and GetItemViewType walk the sections in the same order to map a flat position
 * to a section and row, and GetView then hands off to GetHeaderView or GetRowView. Row views cache
 * one cell holder per column key and reuse it when the list recycles the view. Scroll offsets
 * passed to HandleOnScrollTo are stored, reapplied to each row as it is bound, and re-raised to
 * every row scroller subscribed in GetRowView.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Database;
using Android.Graphics;
using Android.Views;
using Android.Widget;

using MILEZO.MOB.Core.Grid;

namespace MILEZO.MOB.UI.Common.Controls.GridView
{
	public class BaseGridAdapter : BaseAdapter
	{
		protected Context mContext;
		protected LayoutInflater mInflater;
        /// <summary>
        /// Column descriptors keyed by column key. Enumeration order decides placement: the first
        /// column goes to a row's entity area and every other column goes to the key-values area.
        /// </summary>
        protected Dictionary<string, Column.BaseColumnInfo> mColumnInfos;

        private GridDataSet mData;		
		/// <summary>
		/// Last horizontal offset from HandleOnScrollTo. GetRowView applies it to each row it
		/// binds, so rows created or recycled after a scroll line up with the rest.
		/// </summary>
		private int mScrollX = 0;
		private int mScrollY = 0;

        #region Events
        /// <summary>
        /// Every row scroller inflated by GetRowView subscribes to this event, and HandleOnScrollTo
        /// raises it, so one scroll moves every row built so far.
        /// </summary>
        public event GridHorizontalScrollView.OnScrollToHandler OnScrollTo;
        #endregion

        #region ViewHolder
        protected class GridRowViewHolder : MultipleList.BaseAdapterItemHolder
		{
			public LinearLayout RowLayout { get; set; }
            public Dictionary<string, Column.BaseCellViewHolder> Cells { get; set; }
            public GridHorizontalScrollView Scroller { get; set; }

			public GridRowViewHolder()
                : base()
			{
				this.Cells = new Dictionary<string, MILEZO.MOB.UI.Common.Controls.GridView.Column.BaseCellViewHolder>();
			}
		}
		#endregion

		#region Constructor/Initialize
		public BaseGridAdapter(Context c)
		{
            this.mContext = c;
			this.mInflater = LayoutInflater.From(c);
            this.mData = new GridDataSet();
            this.mColumnInfos = new Dictionary<string, Column.BaseColumnInfo>();
		}
		#endregion

		#region Public method
		/// <summary>
		/// Replaces the data and columns together. Every column key is looked up in each row's
		/// Cells during binding, so the two must match. NotifyDataSetChanged makes the list query
		/// Count again and rebind its views.
		/// </summary>
		public void SetData(GridDataSet data, Dictionary<string, Column.BaseColumnInfo> columnInfos)
		{
			this.mData = data;
			this.mColumnInfos = columnInfos;
			this.NotifyDataSetChanged ();
		}
		#endregion

		#region BaseAdapter override
		public override int Count
		{
			get {
				// Each section adds its row count, plus one header slot when headers are shown.
				// For example, sections of 3 and 2 rows give 5 items, or 7 with headers.
				var size = 0;
                for (int i = 0; i < this.mData.SectionsCount(); i++)
				{
					if (this.NeedDisplaySection())
                        size++;

                    size += this.mData.RowsCount(i);
				}
				return size;
			}
		}

		/// <summary>
		/// False here, so the list holds rows only. Count, GetItem, GetActualPosition and
		/// GetItemViewType all check this flag, so an override changes the position mapping
		/// everywhere at once.
		/// </summary>
		protected virtual bool NeedDisplaySection()
		{
			return false;
		}

		public override Java.Lang.Object GetItem(int position)
		{
			if (this.NeedDisplaySection())
			{
				int section, row;
				this.GetActualPosition(position, out section, out row);
                
				// Row -1 is a header position, so the section object itself is returned as the
				// item.
				if (row == -1)
                    return Helper.JavaTypeConverter.ToJavaObject(this.mData.Sections.ElementAt(section).Value);

                return Helper.JavaTypeConverter.ToJavaObject(this.mData.Sections.ElementAt(section).Value.Rows.ElementAt(row).Value);
			}
			else
			{
                // Without headers, positions run through the rows of each section in turn. With
                // sections of 3 and 2 rows, position 4 fails the first test (4 < 3), then matches
                // with currentPosition 3 and returns row 4 - 3 = 1 of section 1.
                int currentPosition = 0;
                for (int i = 0; i < this.mData.SectionsCount(); i++)
                {
                    if (position < (currentPosition + this.mData.RowsCount(i)))
                    {
                        return Helper.JavaTypeConverter.ToJavaObject(this.mData.Sections.ElementAt(i).Value.Rows.ElementAt(position - currentPosition).Value);
                    }

                    currentPosition += this.mData.RowsCount(i);
                }

				// Reached only when position is at or past Count.
				throw new IndexOutOfRangeException();
			}
		}

		/// <summary>
		/// Maps a list position to a section and a row, with -1 meaning the section header. The
		/// range test uses the section's row count plus its header slot when headers are shown. With no match,
		/// both outputs stay -1.
		/// </summary>
		protected void GetActualPosition(int position, out int section, out int row)
		{
			section = -1;
            row = -1;

			var currentSection = 0;
			var currentRow = 0;
			var headerSlot = this.NeedDisplaySection() ? 1 : 0;
            for (int i = 0; i < this.mData.SectionsCount(); i++)
			{
                if (currentRow <= position && position < (currentRow + this.mData.RowsCount(i) + headerSlot))
				{
					if (position == currentRow)
					{
						section = currentSection;
						row = -1;
						return;
					}
					else
					{
						section = currentSection;
						// With headers on and sections of 3 and 2 rows, section 1 starts at
						// currentRow 4. Position 4 is its header, and position 6 gives row 6 - 4 -
						// 1 = 1.
						row = position - currentRow - 1;
						return;
					}
				}
                currentRow += this.mData.RowsCount(i) + headerSlot;
				currentSection++;
			}
		}

		public override long GetItemId(int position)
		{
			// The id is the position itself, so it is not tied to the row's data and changes when
			// rows shift.
			return position;
		}

		public override int GetItemViewType(int position)
		{
			// Type 0 is a section header and type 1 is a data row. Without headers every position
			// is a row.
			if (this.NeedDisplaySection())
			{
				// get actual position
				int section, row;
				this.GetActualPosition(position, out section, out row);

				// if rowIndex is -1 => header row
				// else content row
				if (row == -1)
                    return 0;
                else
                    return 1;
			}
            else
            {
                return 1;
            }
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
        {
            int section, row;
            this.GetActualPosition(position, out section, out row);

            switch (this.GetItemViewType(position))
            {
                case 0:
                    convertView = GetHeaderView(position, section, convertView, parent);
                    break;
                case 1:
                    convertView = GetRowView(position, section, row, convertView, parent);
                    break;
                // This class only returns types 0 and 1, so this branch is reached only through a
                // subclass's types.
                default:
                    convertView = null;
                    break;
            }

            return convertView;
		}

		/// <summary>
		/// Returns convertView unchanged, so a subclass that shows headers must override this to
		/// supply a header view.
		/// </summary>
		protected virtual View GetHeaderView(int position, int section, View convertView, ViewGroup parent)
		{
            return convertView;
		}

		/// <summary>
		/// Builds or rebinds one data row. The item is fetched with GetItem(position), not from the
		/// section and row arguments. Cell views are created once per column key for each holder
		/// and then re-added on every bind.
		/// </summary>
		protected virtual View GetRowView(int position, int section, int row, View convertView, ViewGroup parent)
		{
			GridRowViewHolder holder;
			LinearLayout entityLayout, keyValuesLayout;
			if (convertView == null)
			{
				holder = new GridRowViewHolder();

				convertView = mInflater.Inflate(Resource.Layout.grid_row, null);

				holder.Scroller = convertView.FindViewById<GridHorizontalScrollView>(Resource.Id.GridRow_HScroll);
                // The row's own scroller takes no focus and is disabled. Its offset is set from
                // code, through ScrollTo below and the OnScrollTo subscription.
                holder.Scroller.Focusable = holder.Scroller.FocusableInTouchMode = false;
				holder.Scroller.Enabled = false;
				holder.RowLayout = convertView.FindViewById<LinearLayout>(Resource.Id.GridRow_Lyt_Row);
				entityLayout = convertView.FindViewById<LinearLayout>(Resource.Id.GridRow_Entity);
				keyValuesLayout = convertView.FindViewById<LinearLayout>(Resource.Id.GridRow_KeyValues);

				// Subscribed once per inflated row view. Recycled views keep the subscription from
				// their first inflation.
				this.OnScrollTo += holder.Scroller.HandleOnScrollTo;

				// The holder is stored on the view so a recycled convertView can get its cached
				// cells back without new lookups.
				convertView.Tag = holder;
			}
			else
			{
				holder = (GridRowViewHolder)convertView.Tag;
				entityLayout = convertView.FindViewById<LinearLayout>(Resource.Id.GridRow_Entity);
				keyValuesLayout = convertView.FindViewById<LinearLayout>(Resource.Id.GridRow_KeyValues);
			}

			// Clear layout
			entityLayout.RemoveAllViews();
			keyValuesLayout.RemoveAllViews();

			holder.Position = position;

            // Get data from adapter
            var rowData = Helper.JavaTypeConverter.ToNetObject<GridRowData>(this.GetItem(position));
            this.PopulateGridRow(holder, rowData);

            // Cell content
            bool isEntityBeenAdded = true;
            foreach (Column.BaseColumnInfo columnInfo in this.mColumnInfos.Values)
			{
                // A cell view and its holder are created the first time this holder meets a column
                // key. After that they are reused across binds.
                if (!holder.Cells.ContainsKey(columnInfo.Key))
				{
                    // Create view for column
                    var childView = columnInfo.CreateView(this.mInflater);
                    // Create view holder
                    holder.Cells[columnInfo.Key] = columnInfo.CreateViewHolder(childView);
				}
                // Each column key is expected in the row's Cells. The lookup fails for a row that
                // lacks a configured column.
                var cellData = rowData.Cells[columnInfo.Key];

                // Update width
                holder.Cells[columnInfo.Key].View.LayoutParameters.Width = columnInfo.Width;

                // Update value
                columnInfo.UpdateViewValue(cellData, holder.Cells[columnInfo.Key]);

                // Add row entity
                if (isEntityBeenAdded)
				{
					entityLayout.AddView(holder.Cells[columnInfo.Key].View);
                    isEntityBeenAdded = false;
				}
				else
				{
					keyValuesLayout.AddView(holder.Cells[columnInfo.Key].View);
				}
			}

			// Brings a newly bound row to the last stored offset so it matches rows that were
			// already on screen.
			holder.Scroller.ScrollTo(this.mScrollX, this.mScrollY);

			return convertView;
		}

		protected virtual void PopulateGridRow(GridRowViewHolder viewHolder, GridRowData row)
		{
			// Only Normal sets a background. For the other statuses the row keeps whatever
			// background it already had, including one left from a recycled view.
			switch (row.Status)
			{
				case RowStatus.Normal:
					viewHolder.RowLayout.SetBackgroundResource (Resource.Drawable.app_list_selector);
					break;

				case RowStatus.HasPendingChanges:
					break;

				case RowStatus.HasFailedChanges:
					break;
			}
		}
        #endregion

        #region Event handler
        /// <summary>
        /// Stores the offset before relaying it, so rows bound later start at the same position as
        /// the rows notified now.
        /// </summary>
        public void HandleOnScrollTo(GridHorizontalScrollView source, int x, int y)
        {
            this.mScrollX = x;
            this.mScrollY = y;

            OnScrollTo?.Invoke(source, x, y);
        }
        #endregion
    }
}
