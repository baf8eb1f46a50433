/*
 * A view pager that lets a horizontal drag turn the page only after the inner grid reports
 * reaching the matching scroll edge. HandleOnHitScrollEdge stores the edge flags that
 * OnInterceptTouchEvent checks on each move. Scroll-state changes are turned into an AllowUpdate
 * flag, and page selection is re-raised as ViewPageSelected.
 */
using System;

using Android.Runtime;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Util;

using MILEZO.MOB.UI.Widget;
using Android.Support.V4.View;

namespace MILEZO.MOB.Plugins.Houses.UI.Overview.Landscape
{
    public class HousesLandscapeViewPager : Android.Support.V4.View.ViewPager
    {
        #region Constant
        /// <summary>
        /// NA marks "no touch in progress"; LIMIT_X is the per-event horizontal movement, in
        /// pixels, needed before interception is decided.
        /// </summary>
        private const float NA       = -1f;
        private const float LIMIT_X  = 15f;
        #endregion Constant

        #region Events
        public event EventHandler<Boolean> AllowUpdate;
        public event EventHandler<Int32> ViewPageSelected;
        #endregion Events

        #region Fields
        private float     mX = NA;
        private Boolean   mEnableLeftScrollPager  = false;
        private Boolean   mEnableRightScrollPager = false;
        private Boolean   mCanUpdate = true;
        #endregion Fields

        /// <summary>
        /// Unlike the other constructors, this one does not call Initialize, so no page events are
        /// hooked.
        /// </summary>
        protected HousesLandscapeViewPager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {

        }

        public HousesLandscapeViewPager (Context context, IAttributeSet attrs) : base (context, attrs)
        {
            Initialize ();
        }

        public HousesLandscapeViewPager (Context context) : base (context)
        {
            Initialize ();
        }
            
        #region Events Handlers
        public void HandleOnHitScrollEdge (Boolean isHitScrollLeftEdge, Boolean isHitScrollRightEdge)
        {
            mEnableLeftScrollPager  = isHitScrollLeftEdge;
            mEnableRightScrollPager = isHitScrollRightEdge;
        }
        #endregion Events Handlers

        /// <summary>
        /// The base result is ignored; this method alone decides interception.
        /// </summary>
        public override Boolean OnInterceptTouchEvent (MotionEvent ev)
        {
            base.OnInterceptTouchEvent (ev);

            switch (ev.Action)
            {
                case MotionEventActions.Down:
                    {
                        mX = ev.GetX();

                        // While the pager is dragging or settling, a new touch is taken by the
                        // pager.
                        if (!mCanUpdate) return true;

                        break;
                    }

                case MotionEventActions.Move:
                    {
                        // Measured against the previous move event, not the touch start, e.g. 100
                        // to 80 gives deltaX 20, over 15, so a finger moving left asks for the
                        // right edge.
                        float deltaX = mX - ev.GetX();
                        mX = ev.GetX();

                        // Moves of 15 pixels or less fall through to false and leave the touch
                        // with the grid.
                        if (Math.Abs (deltaX) > LIMIT_X)
                        {
                            if (deltaX > 0)
                            {
                                return mEnableRightScrollPager;
                            }
                            else
                            {
                                return mEnableLeftScrollPager;
                            }
                        }

                        break;
                    }

                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    {
                        mX = NA;
                        break;
                    }
            }

            return false;
        }

        #region Methods
        private void Initialize()
        {
            mEnableLeftScrollPager  = false;
            mEnableRightScrollPager = false;
            mCanUpdate              = true;

            this.PageScrollStateChanged += HandleOnPageScrollStateChanged;
            this.PageSelected           += HandleOnPageSelected;
        }
        #endregion Methods

        #region Event Handler
        /// <summary>
        /// Raises AllowUpdate on every state change, even when the flag does not change.
        /// </summary>
        private void HandleOnPageScrollStateChanged (object sender, ViewPager.PageScrollStateChangedEventArgs e)
        {
            switch (e.State)
            {
                // Not Scrolling
                case 0:
                    {
                        mCanUpdate = true;
                        break;
                    }

                // Dragging the screen
                case 1:
                    {
                        mCanUpdate = false;
                        break;
                    }

                // Settling to finish scrolling to between screens
                case 2:
                    {
                        mCanUpdate = false;
                        break;
                    }
            }

            NotifyAllowUpdate(mCanUpdate);
        }

        private void HandleOnPageSelected(object sender, ViewPager.PageSelectedEventArgs e)
        {
            ViewPageSelected?.Invoke(this, e.Position);
        }

        private void NotifyAllowUpdate(Boolean allowUpdate)
        {
            AllowUpdate?.Invoke(this, allowUpdate);
        }
        #endregion Event Handler
    }
}
