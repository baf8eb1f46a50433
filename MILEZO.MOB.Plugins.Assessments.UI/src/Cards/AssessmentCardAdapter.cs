/*
 * Feeds a RecyclerView from a sectioned AssessmentCardData in which each flat position is either a
 * section header or an assessment row. IsHeader decides the view type, which picks the layout and
 * holder in OnCreateViewHolder and the binding in OnBindViewHolder. Row taps and swipe dismissals
 * become ItemRowClicked and ItemRowRemoved events carrying the card at that position, so the owner
 * decides what happens; the adapter never deletes data itself. The nested touch-helper callback
 * restricts swiping to assessment rows, so headers cannot be dismissed.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using MILEZO.MOB.Core.ResourcesData.Sectioned;
using MILEZO.MOB.Plugins.Assessments.Core.Cards;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Gesture;
using MILEZO.MOB.UI.Widget;

namespace MILEZO.MOB.Plugins.Assessments.UI.Cards
{
    internal class AssessmentCardAdapter : RecyclerView.Adapter, IItemTouchHelperAdapter
    {
        /// <summary>
        /// Stays non-null after construction, because the Datas setter turns null into an empty
        /// data set; other members dereference it without checks.
        /// </summary>
        private AssessmentCardData mDatas;

        #region public event handling

        public event Action<AssessmentCard> ItemRowClicked;

        /// <summary>
        /// Raised with the flat position and the swiped card; the listener either deletes the row
        /// or calls NotifyItemChanged so the swiped view is drawn back.
        /// </summary>
        public event Action<int, AssessmentCard> ItemRowRemoved;

        #endregion

        /// <summary>
        /// These values are returned by GetItemViewType and switched on in OnCreateViewHolder and
        /// OnBindViewHolder, so all three must agree.
        /// </summary>
        public enum ViewType
        {
            Header = 0,
            Row = 1,
        }

        #region Properties

        public AssessmentCardData Datas
        {
            get
            {
                return mDatas;
            }

            // Null becomes an empty set, and assigning the same instance again skips
            // NotifyDataSetChanged, so in-place edits need their own notification, as the
            // fragment's RowDeleted handler does.
            set
            {
                if (value == null)
                {
                    value = new AssessmentCardData();
                }
                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        #endregion

        #region Constructor

        public AssessmentCardAdapter() : base()
        {
            this.mDatas = new AssessmentCardData();
        }

        #endregion

        public override int GetItemViewType(int position)
        {
            if (mDatas.IsHeader(position))
            {
                return (int)ViewType.Header;
            }
            else
            {
                return (int)ViewType.Row;
            }
        }

        public override int ItemCount
        {
            get
            {
                // Counts header rows as well as assessment rows, because every position in this
                // adapter is a flat index over both.
                return mDatas.TotalRowCount;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            int viewType = GetItemViewType(position);
            switch (viewType)
            {
                case (int)ViewType.Header:
                    // The header title comes from the section that owns this flat position.
                    BindHeaderRowView(holder, viewType, mDatas.GetSectionHeaderByFlatRow(position));
                    break;

                case (int)ViewType.Row:
                    ItemHolder itemHolder = holder as ItemHolder;
                    AssessmentCard item = mDatas.GetRowData(position);
                    itemHolder.LeftMainTextView.Text = item.Name;
                    itemHolder.LeftDetailTextView.Text = item.LocationName;
                    itemHolder.DateTextView.Text = item.StrCreatedTime;
                    itemHolder.ProgressTextView.Text = item.CompletedSampleCount.ToString();
                    // Progress is split across two views, for example "3" and "/5" for three of
                    // five samples done.
                    itemHolder.TotalTextView.Text = "/" + item.SampleCount.ToString();
                    // Gives each row a distinct description, for example
                    // "assessmentcard_view_item4" at position 4.
                    itemHolder.ItemView.ContentDescription = String.Format("assessmentcard_view_item{0}", position);

                    // Green only when the card is completed and every sample is done; completed
                    // with 4 of 5, or not completed with 5 of 5, both show orange.
                    itemHolder.ProgressTextView.SetTextColor(new Color(ContextCompat.GetColor(itemHolder.ItemView.Context, (item.IsCompleted && item.CompletedSampleCount == item.SampleCount) ? Resource.Color.textview_green_normal : Resource.Color.textview_orange_normal)));
                    break;
            }
        }

        private class HeaderHolder : RecyclerView.ViewHolder
        {
            public TextView HeaderTextView { get; private set; }

            public HeaderHolder(View view) : base(view)
            {
                // Find all.
                HeaderTextView = view.FindViewById<TextView>(Resource.Id.list_header_txt);
            }
        }

        private void BindHeaderRowView(RecyclerView.ViewHolder holder, int viewType, string title)
        {
            HeaderHolder contentHolder = holder as HeaderHolder;
            contentHolder.HeaderTextView.Text = title;
        }

        private class ItemHolder : RecyclerView.ViewHolder
        {
            public ViewGroup Layout { get; private set; }
            public TextView LeftMainTextView { get; private set; }
            public TextView LeftDetailTextView { get; private set; }
            public TextView DateTextView { get; private set; }
            public TextView ProgressTextView { get; private set; }
            public TextView TotalTextView { get; private set; }

            /// <summary>
            /// The click reports AdapterPosition at tap time rather than the position bound
            /// earlier, so it follows rows that shifted after binding.
            /// </summary>
            public ItemHolder(View view, Action<int> rowViewClicked)
            : base(view)
            {
                // Find all.
                Layout = view.FindViewById<ViewGroup>(Resource.Id.assessmentcard_row_layout);
                LeftMainTextView = view.FindViewById<TextView>(Resource.Id.assessmentcard_row_lbl_leftmain);
                LeftDetailTextView = view.FindViewById<TextView>(Resource.Id.assessmentcard_row_lbl_leftdetail);
                DateTextView = view.FindViewById<TextView>(Resource.Id.assessmentcard_row_lbl_date);
                ProgressTextView = view.FindViewById<TextView>(Resource.Id.assessmentcard_row_lbl_progress);
                TotalTextView = view.FindViewById<TextView>(Resource.Id.assessmentcard_row_lbl_total);

                view.Click += (object sender, EventArgs e) =>
                {
                    rowViewClicked(AdapterPosition);
                };
            }
        }

        /// <summary>
        /// An unknown view type falls to the default branch and returns a null holder.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View view;
            RecyclerView.ViewHolder holder;

            switch (viewType)
            {
                case (int)ViewType.Header:
                    // View and holder.
                    view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.list_edit_row_header, parent, false);
                    holder = new HeaderHolder(view);
                    break;

                case (int)ViewType.Row:
                    // View and holder.
                    view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.fragment_assessment_card_row, parent, false);
                    holder = new ItemHolder(view, RowView_Clicked);
                    break;

                default:
                    view = null;
                    holder = null;
                    break;
            }

            return holder;
        }

        private void RowView_Clicked(int position)
        {
            // Positions beyond TotalRowCount are ignored; a null card from GetRowData raises no
            // event.
            if (mDatas == null || mDatas.TotalRowCount < position)
            {
                return;
            }
            AssessmentCard assessment = mDatas.GetRowData(position);
            if (assessment != null)
            {
                this.ItemRowClicked?.Invoke(assessment);
            }
        }

        /// <summary>
        /// Returning false refuses every drag, so rows cannot be reordered.
        /// </summary>
        public bool OnItemMove(int fromPosition, int toPosition)
        {
            return false;
        }

        public void OnItemDismiss(int position)
        {
            // Only reports the dismissal; the row stays in mDatas until a listener deletes it.
            ItemRowRemoved?.Invoke(position, mDatas.GetRowData(position));
        }

        public class AssessmentItemTouchHelperCallback : SimpleItemTouchHelperCallback
        {
            public override bool IsItemViewSwipeEnabled { get; } = true;
            public AssessmentItemTouchHelperCallback(IItemTouchHelperAdapter adapter) : base(adapter)
            {
            }

            /// <summary>
            /// Header holders get zero movement flags, so they can be neither dragged nor swiped;
            /// rows use the base flags.
            /// </summary>
            public override int GetMovementFlags(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
            {
                if (viewHolder is ItemHolder)
                {
                    return base.GetMovementFlags(recyclerView, viewHolder);
                }
                return 0;
            }
        }
    }
}
