/*
 * Wraps a one-column grid in a layout that snaps to whole rows when scrolling stops and reports
 * the row it settles on. Construction inflates the layout and hooks the grid's scroll-state and
 * child-added events. It then reads spacing from styled attributes when attributes are given. When
 * scrolling goes idle, the partly hidden top row decides whether to snap back to it or forward to
 * the next row. The chosen row is stored and passed to the optional listener.
 */
using Android.Content;
using Android.Content.Res;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace MILEZO.MOB.UI.Widget
{
    public class MILEZOGridCardView : LinearLayout
    {
        /// <summary>
        /// Duration of each snapping scroll, passed to SmoothScrollBy and
        /// SmoothScrollToPositionFromTop.
        /// </summary>
        private const int SCROLL_MOTION_DURATION = 100;

        private GridView mGridView;
        private int mHorizontalSpacing;
        private int mVerticalSpacing;
        private int mCurrentDisplayRowNumber;
        private IFBPGridCardViewRowListener mListener;

        protected MILEZOGridCardView(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public MILEZOGridCardView(Context context) : base(context)
        {
            Initialize(context);
        }

        public MILEZOGridCardView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize(context);
            // With only attributes given, the defaults come from the appGridCardViewStyle theme
            // attribute and the GridCardView style. The TypedArray is recycled after use.
            TypedArray a = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.AppGridCardViewStyle, Resource.Attribute.appGridCardViewStyle, Resource.Style.GridCardView);
            UpdateControlFromStyledAttributes(a);
            a.Recycle();
        }

        public MILEZOGridCardView(Context context, IAttributeSet attrs, int defStyleAttrs) : base(context, attrs, defStyleAttrs)
        {
            Initialize(context);
            TypedArray a = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.AppGridCardViewStyle, defStyleAttrs, 0);
            UpdateControlFromStyledAttributes(a);
            a.Recycle();
        }

        public MILEZOGridCardView(Context context, IAttributeSet attrs, int defStyleAttrs, int defStyleRes) : base(context, attrs, defStyleAttrs, defStyleRes)
        {
            Initialize(context);
            TypedArray a = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.AppGridCardViewStyle, defStyleAttrs, 0);
            UpdateControlFromStyledAttributes(a);
            a.Recycle();
        }

        public void SetAdaptor(BaseAdapter adaptor)
        {
            mGridView.Adapter = adaptor;
        }

        public void SetColumnWidth(int columnWidth)
        {
            mGridView.SetColumnWidth(columnWidth);
        }

        public int GetVerticalSpacing()
        {
            return mVerticalSpacing;
        }

        public int GetHorizontalSpacing()
        {
            return mHorizontalSpacing;
        }

        public void SetGridCardItemRowChangedListener(IFBPGridCardViewRowListener listener)
        {
            mListener = listener;
        }

        public int GetCurrentDisplayRowNumber()
        {
            return mCurrentDisplayRowNumber;
        }

        /// <summary>
        /// Jumps straight to the row without notifying the listener, unlike the snapping after an
        /// idle scroll.
        /// </summary>
        public void SetCurrentDisplayRowNumber(int row)
        {
            mCurrentDisplayRowNumber = row;
            mGridView.SetSelection(row);
        }

        private void Initialize(Context context)
        {
            Inflate(context, Resource.Layout.widget_gridcardview, this);
            mGridView = FindViewById<GridView>(Resource.Id.GridCardView_GridView);
            // With one column, FirstVisiblePosition plus NumColumns below is simply the next row.
            mGridView.SetNumColumns(1);
            mGridView.ScrollStateChanged += delegate (object sender, AbsListView.ScrollStateChangedEventArgs e)
            {

                if (e.ScrollState == ScrollState.Idle)
                {
                    View view = mGridView.GetChildAt(0);
                    if (view != null)
                    {
                        // Example: a 200-pixel row with Top of -60 is less than half hidden, so
                        // the grid scrolls by -60 and shows the row fully. With Top of -150 the
                        // row is more than half hidden, so the grid moves on to the next row.
                        if (System.Math.Abs(view.Top) < view.Height / 2)
                        {
                            mCurrentDisplayRowNumber = mGridView.FirstVisiblePosition;
                            // The scroll is posted to run later on the UI thread rather than
                            // inside this callback. The stored row is already updated when the
                            // listener fires below, before the motion ends.
                            mGridView.Post(() => { mGridView.SmoothScrollBy(view.Top, SCROLL_MOTION_DURATION); });
                        }
                        else
                        {
                            mCurrentDisplayRowNumber = mGridView.FirstVisiblePosition + mGridView.NumColumns;
                            mGridView.Post(() => { mGridView.SmoothScrollToPositionFromTop(mCurrentDisplayRowNumber, -1, SCROLL_MOTION_DURATION); });
                        }
                        TriggerGridCardItemRowChangedEvent();
                    }
                }
            };
            mGridView.ChildViewAdded += delegate (object sender, ViewGroup.ChildViewAddedEventArgs e)
            {
                if (mListener != null)
                {
                    mListener.GridChildViewAdded(e);
                }
            };
        }

        private void TriggerGridCardItemRowChangedEvent()
        {
            if (mListener != null)
            {
                mListener.GridCardItemRowChanged(mCurrentDisplayRowNumber);
            }
        }

        private void UpdateControlFromStyledAttributes(TypedArray typeArray)
        {
            // Both spacings fall back to 0 when the attribute is absent. Only the vertical value
            // is passed to the grid; the horizontal one is kept for GetHorizontalSpacing.
            mVerticalSpacing = (int)typeArray.GetDimension(Resource.Styleable.AppGridCardViewStyle_gridVerticalSpacing, 0);
            mHorizontalSpacing = (int)typeArray.GetDimension(Resource.Styleable.AppGridCardViewStyle_gridhorizontalSpacing, 0);
            mGridView.SetVerticalSpacing(mVerticalSpacing);
        }

        /// <summary>
        /// Implemented by the owner to learn the row the grid settled on and each child view the
        /// grid adds.
        /// </summary>
        public interface IFBPGridCardViewRowListener
        {
            void GridCardItemRowChanged(int row);

            void GridChildViewAdded(ViewGroup.ChildViewAddedEventArgs e);
        }
    }
}
