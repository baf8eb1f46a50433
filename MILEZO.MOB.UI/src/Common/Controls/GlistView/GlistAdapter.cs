/*
 * Feeds an Android list with rows from a sectioned grid data set, showing each row as one entity
 * cell followed by stacked key-value cells. SetData stores the data set and rebuilds the column
 * descriptions. GetView then maps a flat position onto the sections, reuses recycled row views
 * through a holder kept in the view's Tag, and has each column description create or refill its
 * cell. Cell views are cached per row holder by column key, so each bind detaches them and adds
 * them again rather than inflating new ones.
 */
using Android.Widget;
using Android.Views;
using MILEZO.MOB.Core.Grid;
using System.Collections.Generic;
using Android.Content;
using System.Linq;
using MILEZO.MOB.UI.Common.Controls.MultipleList;
using System;

using Color = Android.Graphics.Color;

namespace MILEZO.MOB.UI.Common.Controls.GlistView
{
    public class GlistAdapter : BaseAdapter<GridRowData>
    {
        protected Android.Views.LayoutInflater mInflater;
        /// <summary>
        /// Column descriptions keyed by the data set's column key; GetView puts the first one
        /// enumerated in the entity area and the rest in the key-value area.
        /// </summary>
        protected Dictionary<string, BaseColumnInfo> mColumnInfos;
        private GridDataSet mDataSet;

        public GlistAdapter(Context context) :
            base()
        {
            mInflater = Android.Views.LayoutInflater.From(context);
            // Starts with an empty data set so the adapter has an object to read before the first
            // SetData.
            mDataSet = new GridDataSet();
            mColumnInfos = new Dictionary<string, BaseColumnInfo>();
        }

        public override int Count
        {
            get
            {
                // Total rows across all sections; sections of 3 and 5 rows give a Count of 8.
                return mDataSet.Sections.Sum(s => s.Value.Rows.Count);
            }
        }

        public override GridRowData this[int position]
        {
            get
            {
                // Walks the sections in enumeration order, subtracting each section's row count
                // until the position falls inside one. With sections of 3 and 5 rows, position 4
                // skips the first (4 >= 3, leaving 1) and returns row index 1 of the second;
                // position 8 or more returns null.
                int rowIndex = position;
                if (mDataSet != null && mDataSet.Sections != null)
                {
                    foreach (var section in mDataSet.Sections)
                    {
                        if (rowIndex < section.Value.Rows.Count)
                        {
                            var row = section.Value.Rows.ElementAt(rowIndex);
                            return row.Value;
                        }
                        else
                        {
                            rowIndex -= section.Value.Rows.Count;
                        }
                    }
                }

                return null;
            }
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override Android.Views.View GetView(int position, Android.Views.View convertView, Android.Views.ViewGroup parent)
        {
            View vRow;
            GlistRowViewHolder viewHolder;
            LinearLayout entityLayout;
            LinearLayout keyValueLayout;

            // Nếu View Gốc = null hoặc Master Layout sẽ được load lại
            if (convertView == null)
            {
                // New row view: the holder is built once here and stored in Tag, so a recycled
                // view can skip these lookups.
                vRow = mInflater.Inflate(Resource.Layout.glist_row, parent, false);
                entityLayout = vRow.FindViewById<LinearLayout>(Resource.Id.Grid_EntityLayout);
                keyValueLayout = vRow.FindViewById<LinearLayout>(Resource.Id.Grid_KeyValuesLayout);

                viewHolder = new GlistRowViewHolder();
                viewHolder.RowLayout = vRow.FindViewById<LinearLayout>(Resource.Id.GListRow_Lyt_Row);
                entityLayout = vRow.FindViewById<LinearLayout>(Resource.Id.Grid_EntityLayout);
                keyValueLayout = vRow.FindViewById<LinearLayout>(Resource.Id.Grid_KeyValuesLayout);
                vRow.Tag = viewHolder;
            }
            else
            {
                vRow = convertView;
                viewHolder = (GlistRowViewHolder)vRow.Tag;
                entityLayout = vRow.FindViewById<LinearLayout>(Resource.Id.Grid_EntityLayout);
                keyValueLayout = vRow.FindViewById<LinearLayout>(Resource.Id.Grid_KeyValuesLayout);
            }

            // Cached cell views from the previous bind are still children of these layouts;
            // removing them first lets the same views be added again, since AddView throws for a
            // view that already has a parent.
            entityLayout.RemoveAllViews();
            keyValueLayout.RemoveAllViews();

            viewHolder.Position = position;
            var row = this[position];
            PopulateGridRow(viewHolder, row);

            bool firstColumn = true;
            foreach (var c in mColumnInfos)
            {
                // Cell holders are created lazily per column key and kept with the row holder, so
                // later binds only refill values.
                if (!viewHolder.Cells.ContainsKey(c.Key))
                {
                    var view = c.Value.CreateView(mInflater);
                    viewHolder.Cells[c.Key] = c.Value.CreateViewHolder(view);
                }

                // Every row must carry a cell under each column key in use.
                var cellData = row.Cells[c.Key];
                c.Value.UpdateViewValue(cellData, viewHolder.Cells[c.Key]);
                // The first column enumerated goes to the entity layout and all later ones to the
                // key-value layout, each at full width and wrap-content height.
                if (firstColumn)
                {
                    entityLayout.AddView(viewHolder.Cells[c.Key].View, new LinearLayout.LayoutParams(-1, -2));
                    firstColumn = false;
                }
                else
                {
                    keyValueLayout.AddView(viewHolder.Cells[c.Key].View, new LinearLayout.LayoutParams(-1, -2));
                }
            }

            return vRow;
        }

        protected virtual void PopulateGridRow(GlistRowViewHolder viewHolder, GridRowData row)
        {
            // The background is set for every status, as a recycled row still has the one of its
            // previous row.
            switch (row.Status)
            {
                case RowStatus.Normal:
                    viewHolder.RowLayout.SetBackgroundResource(Resource.Drawable.app_list_selector);
                    break;

                case RowStatus.HasPendingChanges:
                    viewHolder.RowLayout.SetBackgroundResource(Resource.Drawable.app_list_selector);
                    break;

                case RowStatus.HasFailedChanges:
                    viewHolder.RowLayout.SetBackgroundColor(Color.Red);
                    break;

                // Statuses other than these three keep the background the view already has.
                default:
                    break;
            }
        }

        public void SetData(GridDataSet dataset)
        {
            // Column descriptions are rebuilt before NotifyDataSetChanged because the GetView
            // calls that follow read mColumnInfos.
            this.mDataSet = dataset;
            this.InitializeColumnInfos(this.mDataSet);
            this.NotifyDataSetChanged();
        }

        protected virtual void InitializeColumnInfos(GridDataSet dataset)
        {
            mColumnInfos.Clear();
            // At most the first five columns are shown: index 0 becomes a HeaderColumnInfo and the
            // others TextColumnInfo. With seven columns, indexes 0 to 4 are used and 5 and 6 are
            // left out.
            for (int i = 0; i < dataset.Columns.Count && i < 5; i++)
            {
                KeyValuePair<string, GridColumnData> item = dataset.Columns.ElementAt(i);
                if (i == 0)
                {
                    mColumnInfos.Add(item.Key, new HeaderColumnInfo(item.Value));
                }
                else
                {
                    mColumnInfos.Add(item.Key, new TextColumnInfo(item.Value));
                }
            }
        }

        /// <summary>
        /// Per-row holder stored in the row view's Tag: RowLayout receives the status background
        /// and Cells keeps one cell holder per column key across recycles.
        /// </summary>
        protected class GlistRowViewHolder : BaseAdapterItemHolder
        {
            public LinearLayout RowLayout
            {
                get;
                set;
            }

            public Dictionary<string, BaseCellViewHolder> Cells
            {
                get;
                set;
            }

            public GlistRowViewHolder() : base()
            {
                Cells = new Dictionary<string, BaseCellViewHolder>();
            }
        }
    }
}
