/*
 * Lays out a data grid whose first column stays fixed on the left while the remaining columns
 * scroll horizontally together with their header. BaseGrid inflates the layout, wires its parts
 * together and, in SetData, builds one column description per data column, measures each column's
 * width, then hands data and columns to the adapter before sizing the header and the scrollable
 * width. GridHorizontalScrollView is the single horizontal scroller: the header and the list
 * forward their touches to it, and it broadcasts every scroll position through OnScrollTo so the
 * header and the adapter can follow it. It also records whether a gesture moved far enough to
 * count as a scroll, which BaseGrid uses to suppress row clicks after a horizontal drag.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Core.Grid;
using MILEZO.MOB.UI.Common.Controls.GridView.Column;
using System;
using Android.Animation;

namespace MILEZO.MOB.UI.Common.Controls.GridView
{
    public abstract class BaseGrid : LinearLayout
    {
        #region Grid Declarations & Settings

        /// <summary>
        /// Set only through the Adapter property, which also moves the OnScrollTo subscription from
        /// the old adapter to the new one.
        /// </summary>
        private BaseGridAdapter mAdapter;
        private View mView;
        protected Context mContext;

        private BaseGridHeader mGridHeader;
        private GridListView mGridList;
        /// <summary>
        /// The one horizontal scroller; the header, the list and the adapter all take their
        /// horizontal position from its OnScrollTo event.
        /// </summary>
        private GridHorizontalScrollView mMainScrollView;
        /// <summary>
        /// Sized in SetHeader to the first column's width, since that column is not part of the
        /// horizontally scrolled width.
        /// </summary>
        private View mEntityHeader;

        public BaseGridAdapter Adapter
        {
            get => mAdapter;
            // Initialize has already run in the constructor, so mMainScrollView is set here; the
            // old adapter's handler is removed first so a replaced adapter stops receiving scroll
            // positions.
            protected set
            {
                if (mAdapter != null)
                {
                    // A new delegate for the same method and target compares equal to the one
                    // added earlier, so this removes the existing subscription.
                    mMainScrollView.OnScrollTo -= new GridHorizontalScrollView.OnScrollToHandler(mAdapter.HandleOnScrollTo);
                }
                mAdapter = value;
                if (mGridList != null)
                {
                    mGridList.Adapter = value;
                }
                mMainScrollView.OnScrollTo += new GridHorizontalScrollView.OnScrollToHandler(mAdapter.HandleOnScrollTo);
            }
        }


        public int GetScrollX()
        {
            if (mMainScrollView != null)
                return mMainScrollView.ScrollX;

            return 0;
        }

        public int GetScrollY()
        {
            if (mMainScrollView != null)
                return mMainScrollView.ScrollY;

            return 0;
        }

        public event EventHandler<ColumnHeaderClickEventArgs> ColumnHeaderClick;
        public event EventHandler<AdapterView.ItemClickEventArgs> ItemClick;
        public event GridHorizontalScrollView.OnHitScrollEdgeHandler OnHitScrollEdge;
        public event EventHandler<FirstVisibleRowEventArgs> OnFirstVisibleRowChanged;
        #endregion

        /// <summary>
        /// Keyed by column key and filled in the column order of the data, so the first entry is
        /// always the fixed first column; MeasureColumnWidth, SetHeader and SetScroll all rely on
        /// that order.
        /// </summary>
        protected Dictionary<string, BaseColumnInfo> mColumnInfos = new Dictionary<string, BaseColumnInfo>();

        #region Constructor

        public BaseGrid(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize(context);
        }

        public void Initialize(Context context)
        {
            mContext = context;
            // Inflating with this as the root attaches the grid layout to this LinearLayout, so
            // the FindViewById calls below search inside it.
            mView = LayoutInflater.From(mContext).Inflate(Resource.Layout.grid, this);

            mGridHeader = (BaseGridHeader)mView.FindViewById(Resource.Id.SGH_GridHeader);
            mMainScrollView = (GridHorizontalScrollView)mView.FindViewById(Resource.Id.Grid_HScroll);
            mMainScrollView.OnHitScrollEdge += HandleOnHitScrollEdge;
            mGridList = (GridListView)mView.FindViewById(Resource.Id.List_KeyValues);
            mEntityHeader = (View)mView.FindViewById(Resource.Id.Grid_Txt_Entity_Header);

            mGridHeader.ColumnHeaderClick += (object obj, ColumnHeaderClickEventArgs e) =>
            {
                OnColumnHeaderClick(e);
            };

            mMainScrollView.OnScrollTo += mGridHeader.HandleOnScrollTo;

            // A tap that ends a horizontal drag would otherwise also click a row; HasScrolled is
            // true when the last gesture moved more than LIMIT_X from where it started.
            mGridList.ItemClick += (object sender, AdapterView.ItemClickEventArgs e) =>
            {
                if (!this.mMainScrollView.HasScrolled && ItemClick != null)
                {
                    ItemClick.Invoke(this, e);
                }
            };

            // Touches on the header and on the list are forwarded so that a horizontal drag
            // anywhere in the grid moves the shared scroller.
            mGridHeader.OnTouch += (MotionEvent e) =>
            {
                this.mMainScrollView.OnTouchEvent(e);
            };
            mGridList.OnTouch += (MotionEvent e) =>
            {
                this.mMainScrollView.OnTouchEvent(e);
            };

            // Reported only when the list comes to rest; the position and top offset of the first
            // visible child can be passed back to SetFirstVisiblePosition to restore the same
            // scroll point, and an empty list reports offset 0.
            mGridList.ScrollStateChanged += (object sender, AbsListView.ScrollStateChangedEventArgs e) =>
            {
                if (e.ScrollState == Android.Widget.ScrollState.Idle)
                {
                    if (OnFirstVisibleRowChanged != null)
                    {
                        FirstVisibleRowEventArgs ev = new FirstVisibleRowEventArgs();
                        View baseView = mGridList.GetChildAt(0);
                        ev.FirstVisibleRowTopOffset = baseView == null ? 0 : baseView.Top;
                        ev.FirstVisibleRowPosition = mGridList.FirstVisiblePosition;
                        OnFirstVisibleRowChanged.Invoke(this, ev);
                    }
                }
            };
        }

        /// <summary>
        /// Adds to mColumnInfos without clearing it (SetData clears it first); the first data
        /// column becomes the fixed first column and every other one a scrolling text column, and a
        /// key already present makes Dictionary.Add throw.
        /// </summary>
        protected virtual void InitializeColumnInfo(GridDataSet data)
        {
            bool isFirst = true;

            foreach (var item in data.Columns)
            {
                if (isFirst)
                {
                    mColumnInfos.Add(item.Key, new TextFirstColumnInfo(new ColumnFirstHeader(mContext), item.Value, mContext)
                    {
                        Key = item.Key
                    });
                    isFirst = false;
                }
                else
                {
                    mColumnInfos.Add(item.Key, new TextColumnInfo(new ColumnHeader(mContext), item.Value)
                    {
                        Key = item.Key
                    });
                }
            }
        }
        #endregion

        #region functions
        /// <summary>
        /// Each column's width is the largest measured width among all of its cells in every
        /// section and its header, e.g. cells measuring 40 and 95 with a header of 70 give 95.
        /// </summary>
        private void MeasureColumnWidth(GridDataSet data)
        {
            ColumnFirstHeader firstHeaderView = new ColumnFirstHeader(mContext);
            ColumnHeader headerView = new ColumnHeader(mContext);

            for (int i = 0; i < data.Columns.Count; i++)
            {
                // Pairs the i-th data column with the i-th entry of mColumnInfos, relying on
                // InitializeColumnInfo having added them in the same order.
                KeyValuePair<string, BaseColumnInfo> itemEntry = mColumnInfos.ElementAt(i);

                int maxWidth = 0;
                foreach (var item in data.Sections)
                {
                    foreach (var rowItem in item.Value.Rows)
                    {

                        int rowWidth = itemEntry.Value.GetMeasuredWidth(LayoutInflater.From(mContext),
                                                                        rowItem.Value.Cells[itemEntry.Key]);
                        maxWidth = rowWidth > maxWidth ? rowWidth : maxWidth;
                    }
                }

                int headerWidth = 0;
                // The first column's header uses a different header view, so it is measured with
                // the matching view.
                if (itemEntry.Value is TextFirstColumnInfo)
                {
                    headerWidth = firstHeaderView.GetMeasuredWidth(LayoutInflater.From(mContext), itemEntry.Value.Data);
                }
                else
                {
                    headerWidth = headerView.GetMeasuredWidth(LayoutInflater.From(mContext), itemEntry.Value.Data);
                }

                itemEntry.Value.Width = maxWidth > headerWidth ? maxWidth : headerWidth;

            }
        }

        /// <summary>
        /// Throws when no adapter has been assigned; with initializeColumn false, the columns and
        /// widths from the previous call are reused and the header and scroll width stay as they
        /// were.
        /// </summary>
        public void SetData(GridDataSet data, bool initializeColumn = true)
        {
            #region Verification

            if (mAdapter == null)
                throw new Exception("Adapter must be assigned");

            #endregion

            if (initializeColumn)
            {
                mColumnInfos.Clear();
                //  Initialize Column
                InitializeColumnInfo(data);

                // Widths must be known before the adapter receives the columns, because the
                // adapter and header lay out cells with them.
                MeasureColumnWidth(data);
            }
            mAdapter.SetData(data, mColumnInfos);

            if (initializeColumn)
            {
                SetHeader(mColumnInfos);
                SetScroll(mColumnInfos);
            }
        }

        /// <summary>
        /// The scrollable width is the sum of every column except the fixed first one, e.g. widths
        /// 120, 80 and 60 give 140, applied to a text view that sets the width of the scrolled
        /// content.
        /// </summary>
        private void SetScroll(Dictionary<string, BaseColumnInfo> columns)
        {
            TextView tv = (TextView)mView.FindViewById(Resource.Id.Grid_TableWidth);

            int width = 0;
            bool bIsFirst = true;
            foreach (var item in columns)
            {
                if (bIsFirst)
                {
                    bIsFirst = false;
                    continue;
                }
                else
                {
                    width += item.Value.Width;
                }
            }
            tv.SetWidth(width);
        }

        /// <summary>
        /// With no columns the entity header collapses to width 0 and the header becomes Invisible,
        /// which still keeps its height in the layout.
        /// </summary>
        public void SetHeader(Dictionary<string, BaseColumnInfo> columnInfos)
        {
            if (columnInfos.Count > 0)
            {
                this.mEntityHeader.LayoutParameters.Width = columnInfos.First().Value.Width;
                mGridHeader.SetColumns(columnInfos);
                mGridHeader.Visibility = ViewStates.Visible;
            }
            else
            {
                this.mEntityHeader.LayoutParameters.Width = 0;
                mGridHeader.SetColumns(columnInfos);
                mGridHeader.Visibility = ViewStates.Invisible;
            }
        }

        protected void OnColumnHeaderClick(ColumnHeaderClickEventArgs e)
        {
            ColumnHeaderClick?.Invoke(this, e);
        }

        public void ScrollMainScrollViewTo(int x, int y)
        {
            if (mMainScrollView != null)
                mMainScrollView.ScrollTo(x, y);
        }

        protected void HandleOnHitScrollEdge(bool isHitScrollLeftEdge, bool isHitScrollRightEdge)
        {
            OnHitScrollEdge?.Invoke(isHitScrollLeftEdge, isHitScrollRightEdge);
        }

        /// <summary>
        /// Takes the values reported through OnFirstVisibleRowChanged to put the list back at that
        /// row and offset.
        /// </summary>
        public void SetFirstVisiblePosition(int pos, int topOffset)
        {
            mGridList.SetSelectionFromTop(pos, topOffset);
        }

        public int GetFirstVisiblePosition()
        {
            return mGridList.FirstVisiblePosition;
        }
        #endregion
    }

    /// <summary>
    /// A ListView that reports each touch through OnTouch before handling it itself, so the
    /// scroller sees the event first.
    /// </summary>
    public class GridListView : ListView
    {
        public GridListView(Context context) : base(context)
        {
            Initialize();
        }

        public GridListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        private void Initialize()
        {

        }

        public delegate void OnTouchDelegate(MotionEvent ev);
        public event OnTouchDelegate OnTouch;

        public override bool OnTouchEvent(MotionEvent e)
        {
            OnTouch?.Invoke(e);

            return base.OnTouchEvent(e);
        }
    }



    public class GridHorizontalScrollView : HorizontalScrollView
    {
        #region declarations & settings
        /// <summary>
        /// Marks that no Down has been recorded since the last Up or Cancel.
        /// </summary>
        private const float NA = -1;
        /// <summary>
        /// How far, in pixels, the finger may move between Down and Up before the gesture counts as
        /// a scroll.
        /// </summary>
        private const float LIMIT_X = 10;

        private float mX;
        private float mFirstKeyDownX;
        bool mHasScrolled;
        private bool mLayoutChanging;
        /// <summary>
        /// Last scroll position set outside a layout pass; OnLayout restores it after each layout.
        /// </summary>
        private int mScrollX, mScrollY;

        public delegate void OnScrollToHandler(GridHorizontalScrollView source, int x, int y);

        public event OnScrollToHandler OnScrollTo;


        public delegate void OnHitScrollEdgeHandler(bool isHitScrollLeftEdge, bool isHitScrollRightEdge);

        public event OnHitScrollEdgeHandler OnHitScrollEdge;

        public GridHorizontalScrollView(Context context) : base(context)
        {
            Initialize();
        }

        public GridHorizontalScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        private void Initialize()
        {
            mX = NA;
            mFirstKeyDownX = NA;
        }
        #endregion


        public bool HasScrolled => mHasScrolled;

        /// <summary>
        /// The scroller handles the event first; the return value is always false whatever the
        /// gesture, and the switch only tracks the gesture for HasScrolled and edge reporting.
        /// </summary>
        public override bool OnTouchEvent(MotionEvent e)
        {
            base.OnTouchEvent(e);

            switch (e.Action)
            {
                case MotionEventActions.Down:
                    mX = e.GetX();
                    mFirstKeyDownX = mX;
                    OnHitScrollEdge?.Invoke(IsOnLeftEdge(), IsOnRightEdge());
                    break;

                case MotionEventActions.Move:
                    // Positive when the finger moved left, e.g. from 200 to 190 gives 10, so only
                    // reaching the right edge is reported, and vice versa.
                    float distanceX = mX - e.GetX();
                    mX = e.GetX();
                    if(OnHitScrollEdge != null)
                    {
                        if (distanceX > 0)
                        {
                            OnHitScrollEdge.Invoke(false, IsOnRightEdge());
                        }
                        else
                        {
                            OnHitScrollEdge.Invoke(IsOnLeftEdge(), false);
                        }
                    }

                    break;

                case MotionEventActions.Cancel:
                    mX = NA;
                    mFirstKeyDownX = NA;
                    break;

                case MotionEventActions.Up:
                    // Example: Down at 100 and Up at 108 gives 8, which is not over 10, so no
                    // scroll; Up at 115 counts as a scroll, and an Up with no recorded Down also
                    // counts.
                    mHasScrolled = mX == NA || mFirstKeyDownX == NA || Math.Abs(e.GetX() - mFirstKeyDownX) > LIMIT_X;
                    mX = NA;
                    mFirstKeyDownX = NA;
                    break;
            }

            return false;
        }

        /// <summary>
        /// Positions produced while a changed layout is in progress are not stored, so the saved
        /// position survives the layout pass.
        /// </summary>
        protected override void OnScrollChanged(int x, int y, int oldX, int oldY)
        {
            base.OnScrollChanged(x, y, oldX, oldY);
            if (!mLayoutChanging)
            {
                mScrollX = x;
                mScrollY = y;
            }
            OnScrollTo?.Invoke(this, x, y);
        }

        /// <summary>
        /// Ignores its own broadcasts and positions it already has, which keeps scrollers
        /// subscribed to each other from echoing the same scroll back and forth.
        /// </summary>
        public void HandleOnScrollTo(GridHorizontalScrollView source, int x, int y)
        {
            if (source != this && ScrollX != x)
            {
                ScrollTo(x, y);
            }
        }

        public override void ScrollTo(int x, int y)
        {
            base.ScrollTo(x, y);
            if (!mLayoutChanging)
            {
                mScrollX = x;
                mScrollY = y;
            }
        }

        /// <summary>
        /// mLayoutChanging is true only during the base layout of a changed layout; the stored
        /// position is then reapplied so a relayout does not lose the horizontal scroll.
        /// </summary>
        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            mLayoutChanging = changed;
            base.OnLayout(changed, left, top, right, bottom);
            mLayoutChanging = false;
            ScrollTo(mScrollX, mScrollY);
        }

        private bool IsOnLeftEdge()
        {
            return ScrollX == 0;
        }

        private bool IsOnRightEdge()
        {
            // The content's right edge matches the visible right edge when scrolled fully to the
            // right.
            return GetChildAt(0).Right == (Width + ScrollX);
        }
    }
}
