/*
 * Header strip for the grid. It builds one header cell per column, with the first in the entity
 * area and the rest in the key-values area, the same split BaseGridAdapter uses for rows. Its own
 * scroller is disabled and moves only through HandleOnScrollTo. Once a touch moves sideways past
 * the platform touch slop, the gesture is intercepted from the child cells and its moves are
 * passed out through OnTouch, led by one synthesized Down event built from the saved press, so a
 * listener sees a complete gesture. Taps that never cross the slop reach the cells, whose clicks
 * raise ColumnHeaderClick with that column's data.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace MILEZO.MOB.UI.Common.Controls.GridView
{
    public class BaseGridHeader : LinearLayout
    {
        #region Field
        private Context mContext;
        private View mView;
        private GridHorizontalScrollView mScrollLayout;
        private LinearLayout mEntityLayout, mKeyValuesLayout;
        /// <summary>
        /// Header cell holders keyed by column key. SetColumns clears and refills it.
        /// </summary>
        private Dictionary<String, Column.BaseColumnHeaderViewHolder> mHeaderCellViewHolder = new Dictionary<String, Column.BaseColumnHeaderViewHolder>();
        #endregion

        #region Service
        private const int INVALID_POINTER = -1;
        private bool mIsBeenDragged = false;
        /// <summary>
        /// True from a Down until the first forwarded Move, so exactly one synthesized Down
        /// precedes the moves of each gesture.
        /// </summary>
        private bool mFirstTouched = false;
        /// Best practice to use ViewConfiguration so as to be consistent with the platform's scrolling definitions
        private int mTouchSlop;
        /// <summary>
        /// Down time, event time and position saved from the press. They are used to rebuild a Down
        /// event once the gesture becomes a drag.
        /// </summary>
        private long mDownTime;
        private long mEventTime;
        private int mLastX, mLastY;
        public delegate void OnTouchDelegate(MotionEvent ev);
        public event OnTouchDelegate OnTouch;
        /// <summary>
        /// Pointer id captured at Down. Moves are tracked only for this pointer, and it returns to
        /// INVALID_POINTER when the gesture ends.
        /// </summary>
        private int mActivePointer = INVALID_POINTER;
        #endregion

        #region Events
        public event EventHandler<ColumnHeaderClickEventArgs> ColumnHeaderClick;
        #endregion

        #region Constructor/Initialize
        public BaseGridHeader(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            this.Initialize (context);
        }

        private void Initialize(Context context)
        {
            this.mContext = context;
            this.mView = LayoutInflater.From(mContext).Inflate(Resource.Layout.grid_header, this);
            this.mScrollLayout = this.mView.FindViewById<GridHorizontalScrollView>(Resource.Id.GridHeader_HScroll);
            this.mScrollLayout.Focusable = this.mScrollLayout.FocusableInTouchMode = false;
            this.mScrollLayout.Enabled = false;
            this.mEntityLayout = this.mView.FindViewById<LinearLayout>(Resource.Id.GridHeader_Entity);
            this.mKeyValuesLayout = this.mView.FindViewById<LinearLayout> (Resource.Id.GridHeader_KeyValues);

			ViewConfiguration vc = ViewConfiguration.Get (Context);
			// Scaled touch slop for this display, in pixels. A horizontal move must exceed it
			// before the header takes over the gesture.
			this.mTouchSlop = vc.ScaledTouchSlop;
        }
        #endregion

        #region Touch event
        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            // Returning true here makes Android send the rest of the gesture to this view's
            // OnTouchEvent instead of the child cells.
            base.OnInterceptTouchEvent(ev);
            if (ev.Action == MotionEventActions.Down)
            {
                this.mIsBeenDragged = false;
                this.mFirstTouched = true;
                this.mLastX = (int)ev.GetX();
                this.mLastY = (int)ev.GetY();
                this.mDownTime = ev.DownTime;
                this.mEventTime = ev.EventTime;
                this.mActivePointer = ev.GetPointerId (0);
            }
            else if (ev.Action == MotionEventActions.Move)
            {
                int pointerIndex = ev.FindPointerIndex (mActivePointer);
                if (pointerIndex != -1) {
                    int x = (int)ev.GetX (pointerIndex);
                    int distance = Math.Abs (x - mLastX);
                    // Only horizontal distance counts. With a slop of 16 and a press at x = 100, a
                    // move to x = 110 leaves the gesture with the cells. A move to x = 120 marks
                    // it as a drag and moves the reference point to 120.
                    if (distance > mTouchSlop) {
                        this.mIsBeenDragged = true;
                        this.mLastX = x;
                    }
                }
            }
            else if (ev.Action == MotionEventActions.Up || ev.Action == MotionEventActions.Cancel)
            {
                this.mIsBeenDragged = false;
                this.mFirstTouched = true;
                this.mActivePointer = INVALID_POINTER;
            }

            // False until a drag is detected, so taps still reach the header cells and their Click
            // handlers.
            return this.mIsBeenDragged;
        }

        public override bool OnTouchEvent(MotionEvent ev)
        {
            if (ev.Action == MotionEventActions.Move)
            {
                int pointerIndex = ev.FindPointerIndex (mActivePointer);
                if (pointerIndex != -1) {
                    // The original Down went to a child cell before interception. A copy is
                    // rebuilt once from the saved values so OnTouch listeners see the gesture
                    // start.
                    if (this.mFirstTouched) {
                        this.mFirstTouched = false;
                        MotionEvent downEvent = MotionEvent.Obtain (this.mDownTime, this.mEventTime,
                            MotionEventActions.Down, this.mLastX, this.mLastY, 0);
                        OnTouch?.Invoke (downEvent);
                    }
                    OnTouch?.Invoke (ev);
                }
            }
            else if (ev.Action == MotionEventActions.Up || ev.Action == MotionEventActions.Cancel)
            {
                this.mIsBeenDragged = false;
                this.mFirstTouched = true;
                this.mActivePointer = INVALID_POINTER;
            }

            base.OnTouchEvent(ev);
			// Always consumes the event, so this view keeps getting the rest of a gesture it has
			// taken over.
			return true;
        }
        #endregion

        #region Public method
        /// <summary>
        /// Rebuilds every header cell from scratch. Clearing first keeps repeated calls from
        /// stacking duplicate views.
        /// </summary>
        public void SetColumns(Dictionary<string, Column.BaseColumnInfo> columns)
        {
            this.mHeaderCellViewHolder.Clear();
            this.mEntityLayout.RemoveAllViews();
            this.mKeyValuesLayout.RemoveAllViews();

            bool isEntityBeenAdded = true;
			foreach (KeyValuePair<string, Column.BaseColumnInfo> col in columns)
            {
                View childView = col.Value.Header.CreateView(LayoutInflater.FromContext(this.Context), col.Value.Data, col.Value.Width);
                var viewHolder = col.Value.Header.CreateViewHolder(childView);

                // col is a fresh variable on each loop pass, so each cell's click reports its own
                // column's data.
                childView.Click += (object sender, EventArgs e) =>
                {
                    this.OnColumnHeaderClick(new ColumnHeaderClickEventArgs(col.Value.Data));
                };

                if (isEntityBeenAdded)
                {
                    this.mEntityLayout.AddView(childView);
                    isEntityBeenAdded = false;
                }
                else
                    this.mKeyValuesLayout.AddView(childView);

                if (!this.mHeaderCellViewHolder.ContainsKey(col.Key))
                    this.mHeaderCellViewHolder.Add(col.Key, viewHolder);
            }
        }
        #endregion

        #region Event handler
        /// <summary>
        /// Forwards the offset to the header's disabled scroller so the header follows the rows.
        /// </summary>
        public void HandleOnScrollTo(GridHorizontalScrollView source, int x, int y)
        {
            this.mScrollLayout.HandleOnScrollTo(source, x, y);
        }

        protected void OnColumnHeaderClick(ColumnHeaderClickEventArgs e)
        {
            this.ColumnHeaderClick?.Invoke(this, e);
        }
        #endregion
    }

    public class ColumnHeaderClickEventArgs : EventArgs
    {
        public Core.Grid.GridColumnData Column { get; set; }

        #region Constructor
        /// <summary>
        /// Leaves Column null.
        /// </summary>
        public ColumnHeaderClickEventArgs() 
            : base()
        {
        }

        public ColumnHeaderClickEventArgs(Core.Grid.GridColumnData data) 
            : base()
        {
            this.Column = data;
        }
        #endregion
    }
}
