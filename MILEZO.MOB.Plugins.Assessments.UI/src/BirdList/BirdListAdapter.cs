/*
 * Feeds a RecyclerView from a BirdListData that holds section headers and bird rows together in
 * one flat list of positions. For each position it inflates either a header layout or a row
 * layout, and fills each row with the bird's name, date and completed/total counts. Row taps are
 * forwarded as ItemRowClicked with that row's data. A finished swipe, reported through
 * OnItemDismiss, is raised as ItemRowRemoved, and the adapter itself removes nothing. The nested
 * touch-helper callback turns swiping on and limits it to row holders, so headers cannot be
 * swiped.
 */
using System;

using Android.Content;
using Android.Views;

using Android.Support.V7.Widget;

using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.Core.ResourcesData.Sectioned;
using MILEZO.MOB.Plugins.Assessments.Core;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Gesture;
using Android.Graphics;
using Android.Support.Design.Widget;
using Android.Support.V4.Content;

namespace MILEZO.MOB.Plugins.Assessments.UI.BirdList
{
    internal class BirdListAdapter : RecyclerView.Adapter, IItemTouchHelperAdapter
    {
        /// <summary>
        /// GetItemViewType returns these values, and OnCreateViewHolder and OnBindViewHolder switch
        /// on them, so each holder type always gets the layout it expects.
        /// </summary>
        public enum ViewType
        {
            Header = 0,

            Row = 1
        }

        public event Action<BirdListRowData> ItemRowClicked;
        /// <summary>
        /// Carries the flat position and that row's data; whoever handles it must delete or rebind
        /// the item itself.
        /// </summary>
        public event Action<int, BirdListRowData> ItemRowRemoved;

        /// <summary>
        /// Not null after construction, because both the constructor and the setter substitute an
        /// empty BirdListData.
        /// </summary>
        private BirdListData mDatas;

        public BirdListData Datas
        {
            get
            {
                return mDatas;
            }

            set
            {
                // A null value becomes an empty list, so ItemCount and binding never read through
                // null.
                if (value == null)
                {
                    value = new BirdListData();
                }

                // Assigning the same instance again does not refresh the list, so a caller that
                // edits an instance in place must notify the adapter some other way.
                if (mDatas != value)
                {
                    mDatas = value;
                    this.NotifyDataSetChanged();
                }
            }
        }

        public BirdListAdapter()
        {
            mDatas = new BirdListData();
        }

        public override int GetItemViewType(int position)
        {
            // The position is a flat index that counts headers and rows together, so BirdListData
            // decides which kind sits there.
            return mDatas.IsHeader(position) ? (int)ViewType.Header : (int)ViewType.Row;
        }

        public override int ItemCount
        {
            get
            {
                return mDatas.TotalRowCount;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            int viewType = GetItemViewType(position);

            switch ((ViewType)viewType)
            {
                case ViewType.Header:
                    BindHeaderRowView(holder, viewType, mDatas.GetSectionHeaderByFlatRow(position));
                    break;
                case ViewType.Row:
                    {
                        // The cast holds because OnCreateViewHolder made an ItemHolder for the Row
                        // view type.
                        ItemHolder itemHolder = holder as ItemHolder;
                        BirdListRowData rowData = mDatas.GetRowData(position);

                        itemHolder.MainTextView.Text = rowData.Name;
                        itemHolder.DateTextView.Text = rowData.LastModifiedTime;
                        itemHolder.ProgressTextView.Text = rowData.CompletedCount.ToString();
                        // The total is a separate label with a leading slash; for example,
                        // CompletedCount 2 and TotalCount 5 show as 2 and /5.
                        itemHolder.TotalTextView.Text = "/" + rowData.TotalCount.ToString();

                        // For example, position 3 gets assessmentbirdlist_view_item3, and the text
                        // changes when rows shift and are rebound.
                        itemHolder.ItemView.ContentDescription = string.Format("assessmentbirdlist_view_item{0}", position);

                        // The progress count is green for a completed row and orange otherwise.
                        itemHolder.ProgressTextView.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(itemHolder.ItemView.Context, rowData.IsCompleted ? Resource.Color.textview_green_normal : Resource.Color.textview_orange_normal)));
                        break;
                    }
            }
        }

        private void BindHeaderRowView(RecyclerView.ViewHolder holder, int viewType, string title)
        {
            HeaderHolder headerHolder = holder as HeaderHolder;
            headerHolder.HeaderTextView.Text = title;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View view = null;
            RecyclerView.ViewHolder holder = null;

            switch ((ViewType)viewType)
            {
                case ViewType.Header:
                    view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.list_edit_row_header, parent, false);
                    holder = new HeaderHolder(view);
                    break;
                case ViewType.Row:
                    view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.fragment_assessment_birdlist_row, parent, false);
                    // Row holders get RowView_Clicked so that taps come back to the adapter with
                    // the holder's position.
                    holder = new ItemHolder(view, RowView_Clicked);
                    break;
            }

            return holder;
        }
        
        private void RowView_Clicked(int position)
        {
            // AdapterPosition is -1 when the holder is no longer bound, and a position can be
            // stale after removals; such taps are dropped instead of being looked up.
            if (mDatas == null || position < 0 || mDatas.TotalRowCount <= position)
            {
                return;
            }

            BirdListRowData birdListRowData = mDatas.GetRowData(position);
            if (birdListRowData != null)
            {
                this.ItemRowClicked?.Invoke(birdListRowData);
            }
        }

        public bool OnItemMove(int fromPosition, int toPosition)
        {
            // no used
            return false;
        }

        public void OnItemDismiss(int position)
        {
            // This only reports the swipe and leaves mDatas unchanged, so the swiped row stays
            // until the listener deletes it or rebinds it.
            this.ItemRowRemoved?.Invoke(position, mDatas.GetRowData(position));
        }

        private class HeaderHolder : RecyclerView.ViewHolder
        {
            public TextView HeaderTextView { get; private set; }

            public HeaderHolder(View view) : base(view)
            {
                HeaderTextView = view.FindViewById<TextView>(Resource.Id.list_header_txt);
            }
        }

        private class ItemHolder : RecyclerView.ViewHolder
        {
            public ViewGroup Layout { get; private set; }
            public TextView MainTextView { get; private set; }
            public TextView DateTextView { get; private set; }
            public TextView ProgressTextView { get; private set; }
            public TextView TotalTextView { get; private set; }

            public ItemHolder(View view, Action<int> rowViewClicked) : base(view)
            {
                Layout = view.FindViewById<ViewGroup>(Resource.Id.assessmentbirdlist_row_layout);
                MainTextView = view.FindViewById<TextView>(Resource.Id.assessmentbirdlist_row_lbl_leftmain);
                DateTextView = view.FindViewById<TextView>(Resource.Id.assessmentbirdlist_row_lbl_date);
                ProgressTextView = view.FindViewById<TextView>(Resource.Id.assessmentbirdlist_row_lbl_progress);
                TotalTextView = view.FindViewById<TextView>(Resource.Id.assessmentbirdlist_row_lbl_total);
                // The handler reads AdapterPosition at tap time rather than storing a position,
                // because holders are reused for other positions.
                view.Click += (sender, e) =>
                {
                    rowViewClicked.Invoke(AdapterPosition);
                };
            }
        }

        public class AssessmentBirdListTouchHelperCallback : SimpleItemTouchHelperCallback
        {
            /// <summary>
            /// Swiping is switched on here; GetMovementFlags decides which holders can actually
            /// move.
            /// </summary>
            public override bool IsItemViewSwipeEnabled => true;
            
            public AssessmentBirdListTouchHelperCallback(IItemTouchHelperAdapter adapter) : base(adapter)
            {
            }

            public override int GetMovementFlags(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
            {
                if (viewHolder is ItemHolder)
                {
                    return base.GetMovementFlags(recyclerView, viewHolder);
                }
                else
                {
                    // Headers get 0 flags, meaning no drag or swipe direction, so only bird rows
                    // can be swiped away.
                    return 0;
                }
            }
        }
    }
}
