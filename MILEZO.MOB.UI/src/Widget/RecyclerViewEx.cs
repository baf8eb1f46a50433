/*
 * Provides a RecyclerView whose scrolling can be switched off. While disabled, it reports zero
 * scroll range in both directions and neither intercepts nor handles touch events.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace MILEZO.MOB.UI.Widget
{
    public class RecyclerViewEx : Android.Support.V7.Widget.RecyclerView
    {
        /// <summary>
        /// Starts true, so the view scrolls normally until SetScollEnabled(false) is called.
        /// </summary>
        private bool mCanScroll = true;


        protected RecyclerViewEx(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public RecyclerViewEx(Context context) : base(context)
        {
        }

        public RecyclerViewEx(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public RecyclerViewEx(Context context, IAttributeSet attrs, int defStyleAttrs) : base(context, attrs, defStyleAttrs)
        {
        }

        public void SetScollEnabled(bool allow)
        {
            mCanScroll = allow;
        }

        public bool IsScrollEnabled()
        {
            return mCanScroll;
        }

        public override int ComputeVerticalScrollRange()
        { 
            if(IsScrollEnabled())
            return base.ComputeVerticalScrollRange();
            return 0;
        }

        public override int ComputeHorizontalScrollRange()
        {
            if (IsScrollEnabled())
                return base.ComputeHorizontalScrollRange();
            return 0;
        }

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            // The && short-circuits, so while scrolling is disabled the base handler never sees
            // the event. Returning false leaves the touch to the child views here and to the
            // parent in OnTouchEvent.
            return IsScrollEnabled() && base.OnInterceptTouchEvent(ev);
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            return IsScrollEnabled() && base.OnTouchEvent(e);
        }
    }
}
