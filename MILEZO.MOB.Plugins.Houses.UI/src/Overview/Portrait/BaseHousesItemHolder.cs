/*
 * Backs one row of the houses overview list. It looks up the row's views, forwards row clicks and
 * bottom-button clicks to callbacks with the row's adapter position, and turns touches on a
 * horizontal scroller into paging between two pages. Touches first pass through a gesture detector
 * whose fling callback moves one page left or right; a released or cancelled touch that was not
 * consumed snaps to the nearest page. Both paths set ActivePage, which updates the page indicator
 * and reports the page, then animate scrollX to the page number times the scroller's measured
 * width. Initialize attaches the handlers, and page changes reach the page-changed callback only
 * until Uninitialize runs.
 */
using System;
using Android.Animation;
using Android.App;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.UI.Widget;
using OxyPlot.Xamarin.Android;
using TextView = MILEZO.MOB.UI.Widget.TextView;

namespace MILEZO.MOB.Plugins.Houses.UI.Overview.Portrait
{
    /// <summary>
    /// The holder is also the listener of its own GestureDetector, so OnDown, OnFling and
    /// OnSingleTapUp below decide whether a touch counts as consumed.
    /// </summary>
    public abstract class BaseHousesItemHolder : RecyclerView.ViewHolder, GestureDetector.IOnGestureListener
    {
        private readonly Action<int> mRowClickListener;
        private readonly Action<int> mBottomButtonClickListener;
        /// <summary>
        /// Receives this holder, its adapter position and the newly selected page; it is called
        /// without a null check, so it must be supplied whenever pages can change after Initialize.
        /// </summary>
        private readonly Action<BaseHousesItemHolder, int, int> mActivePageChangedListener;
        private GestureDetector mGestureDetector;

        /// <summary>
        /// Number of pages the scroller snaps between; OnFling keeps the page in the range 0 to
        /// NO_OF_ITEMS - 1, that is 0 or 1.
        /// </summary>
        private static readonly int NO_OF_ITEMS = 2;
        /// <summary>
        /// Minimum horizontal travel between fling start and end, in the pixel units of
        /// MotionEvent.GetX.
        /// </summary>
        private static readonly int SWIPE_MIN_DISTANCE = 5;
        /// <summary>
        /// Minimum horizontal fling speed, as reported by GestureDetector in pixels per second.
        /// </summary>
        private static readonly int SWIPE_THRESHOLD_VELOCITY = 300;

        /// <summary>
        /// True between Initialize and Uninitialize; it gates the page-changed callback.
        /// </summary>
        private bool mInitialized;
        private int mActivePage;

        #region Views

        public ViewGroup TopLayout { get; private set; }

        public ImageView TopLeftImage { get; private set; }

        public ImageView TopRightImage { get; private set; }

        public TextView TopLeftText1 { get; private set; }

        public TextView TopLeftText2 { get; private set; }

        public ViewGroup BottomLayout { get; private set; }

        public HorizontalScrollView ScrollView { get; private set; }

        public TextView BottomText { get; private set; }

        public ViewGroup BottomLayoutIndicator { get; private set; }

        public MilezoButton BottomButton { get; private set; }

        public PageIndicator Indicator { get; private set; }

        public View Line { get; private set; }

        #endregion

        #region Properties

        public int ActivePage
        {
            get { return mActivePage; }
            set
            {
                // Setting the current page again does nothing, so a fling at either end fires no
                // indicator update or callback.
                if (mActivePage != value)
                {
                    mActivePage = value;
                    Indicator.SetCurrentPage(mActivePage);
                    OnActivePageSelected(mActivePage);
                }
            }
        }
        #endregion

        public BaseHousesItemHolder(View view, Activity activity, Action<int> rowViewClicked, Action<int> bottomButtonClicked, Action<BaseHousesItemHolder, int, int> activePageChanged) : base(view)
        {
            mGestureDetector = new GestureDetector(activity, this);

            TopLayout = view.FindViewById<ViewGroup>(Resource.Id.housesrow_lyt_top);
            TopLeftImage = view.FindViewById<ImageView>(Resource.Id.housesrow_img_topleft);
            TopLeftText1 = view.FindViewById<TextView>(Resource.Id.housesrow_lbl_topleft1);
            TopLeftText2 = view.FindViewById<TextView>(Resource.Id.housesrow_lbl_topleft2);
            TopRightImage = view.FindViewById<ImageView>(Resource.Id.housesrow_img_topright);
            BottomLayout = view.FindViewById<ViewGroup>(Resource.Id.housesrow_lyt_bottom);
            ScrollView = view.FindViewById<HorizontalScrollView>(Resource.Id.housesrow_bottomscroller);
            BottomLayoutIndicator = view.FindViewById<ViewGroup>(Resource.Id.houserow_lyt_bottom_indicator);
            BottomButton = view.FindViewById<MilezoButton>(Resource.Id.housesrow_btn_bottom);
            Indicator = view.FindViewById<PageIndicator>(Resource.Id.housesrow_pageindicator);
            Line = view.FindViewById<View>(Resource.Id.housesrow_line);

            // Two pages, starting at page 0 because mActivePage still holds its default.
            Indicator.SetPageInformation(NO_OF_ITEMS, mActivePage);

            mRowClickListener = rowViewClicked;
            mBottomButtonClickListener = bottomButtonClicked;
            mActivePageChangedListener = activePageChanged;
        }

        #region Event handling

        private void ScrollView_Touch(object sender, View.TouchEventArgs e)
        {
            //Check for fling event first
            if (mGestureDetector.OnTouchEvent(e.Event))
            {
                // The detector returns true for a recognised fling and also for a single tap,
                // because OnSingleTapUp returns true, so both end here without the snap below.
                e.Handled = true;
                return;
            }
            //Check if scroll up/down event occurred
            if (e.Event.Action == MotionEventActions.Up || e.Event.Action == MotionEventActions.Cancel)
            {
                var scrollX = ScrollView.ScrollX;
                var thirdWidth = ScrollView.MeasuredWidth;
                // Rounds to the nearest page: with a width of 400, scrollX 250 gives (250 + 200) /
                // 400 = 1 and scrollX 150 gives 350 / 400 = 0.
                var newScrollItem = (scrollX + thirdWidth / 2) / thirdWidth;
                ScrollToPage(newScrollItem);

                e.Handled = true;
                return;
            }
            //Otherwise let the horizontal scroller take the event
            e.Handled = false;
        }

        /// <summary>
        /// ActivePage is set before the target is computed, so the indicator and callback update at
        /// once while the 500 ms scrollX animation runs.
        /// </summary>
        private void ScrollToPage(int page)
        {
            ActivePage = page;
            var thirdWidth = ScrollView.MeasuredWidth;
            var scrollX = ActivePage * thirdWidth;
            ObjectAnimator.OfInt(
                ScrollView, "scrollX", scrollX).SetDuration(500).Start();
        }

        /// <summary>
        /// Must be called before the row reacts to input; from here on, page changes reach the
        /// page-changed callback.
        /// </summary>
        public void Initialize()
        {
            mInitialized = true;
            ItemView.Click += ItemView_Click;
            BottomButton.Click += BottomButton_Click;
            ScrollView.Touch += ScrollView_Touch;
            BottomLayoutIndicator.Click += BottomLayoutIndicator_Click;

            Indicator.IndicatorClick += Indicator_IndicatorClick;
        }

        private void BottomLayoutIndicator_Click(object sender, EventArgs e)
        {
        }

        private void Indicator_IndicatorClick(object sender, PageIndicatorClickEventArgs e)
        {
            ScrollToPage(e.PageCount);
        }

        /// <summary>
        /// Detaches the touch and click handlers and clears mInitialized, so later page changes no
        /// longer call the page-changed callback.
        /// </summary>
        public void Uninitialize()
        {
            ScrollView.Touch -= ScrollView_Touch;
            BottomLayoutIndicator.Click -= BottomLayoutIndicator_Click;
            BottomButton.Click -= BottomButton_Click;
            ItemView.Click -= ItemView_Click;

            mInitialized = false;
        }

        protected void OnActivePageSelected(int pageSelected)
        {
            if (mInitialized)
                mActivePageChangedListener(this, AdapterPosition, pageSelected);
        }

        private void ItemView_Click(object sender, EventArgs e)
        {
            // AdapterPosition is read at click time, so the callback gets the row's position when
            // the click happens.
            OnRowClick(AdapterPosition);
        }

        private void BottomButton_Click(object sender, EventArgs e)
        {
            OnBottomButtonClick(AdapterPosition);
        }

        protected void OnRowClick(int position)
        {
            if (mRowClickListener != null)
                mRowClickListener(position);
        }

        protected void OnBottomButtonClick(int position)
        {
            if (mBottomButtonClickListener != null)
                mBottomButtonClickListener(position);
        }

        #endregion

        #region GestureListener implementation

        /// <summary>
        /// Returning false leaves the down event unconsumed, so ScrollView_Touch passes it on to
        /// the scroller.
        /// </summary>
        public bool OnDown(MotionEvent e)
        {
            return false;
        }

        public bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
        {
            try
            {
                // A leftward swipe, where the start X exceeds the end X by more than 5 and the
                // speed is above 300, goes one page forward but no further than the last page.
                // From page 1 it stays at 1.
                if ((e1.GetX() - e2.GetX()) > SWIPE_MIN_DISTANCE && Math.Abs(velocityX) > SWIPE_THRESHOLD_VELOCITY)
                {
                    var thirdWidth = ScrollView.MeasuredWidth;
                    ActivePage = ActivePage < NO_OF_ITEMS - 1 ? ActivePage + 1 : NO_OF_ITEMS - 1;
                    var scrollX = ActivePage * thirdWidth;
                    ObjectAnimator.OfInt(
                        ScrollView, "scrollX", scrollX).SetDuration(500).Start();

                    return true;
                }
                else if ((e2.GetX() - e1.GetX()) > SWIPE_MIN_DISTANCE && Math.Abs(velocityX) > SWIPE_THRESHOLD_VELOCITY)
                {
                    // A rightward swipe goes back one page and stops at 0.
                    var thirdwidth = ScrollView.MeasuredWidth;
                    ActivePage = ActivePage > 0 ? ActivePage - 1 : 0;
                    var scrollX = ActivePage * thirdwidth;
                    ObjectAnimator.OfInt(
                        ScrollView, "scrollX", scrollX).SetDuration(500).Start();
                    return true;
                }
            }
            catch (Exception e)
            {
                // The exception is logged and the fling is reported as not handled, so a release
                // event falls through to the snap logic in ScrollView_Touch.
                global::MOB.Common.Util.D.LogW("There was an error processing the Fling event:" + e.Message);
            }
            return false;
        }

        public void OnLongPress(MotionEvent e)
        {
        }

        public bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
        {
            return false;
        }

        public void OnShowPress(MotionEvent e)
        {
        }

        public bool OnSingleTapUp(MotionEvent e)
        {
            return true;
        }

        #endregion
    }
}
