/*
 * Shows a row of dots, one per page, with the current page highlighted, and raises IndicatorClick
 * with a dot's index when it is tapped. Changing the total rebuilds every dot, while changing only
 * the current page recolours the existing dots. The inner layout's child-added and child-removed
 * events keep a dictionary keyed by page index and attach or detach the click handlers. That keeps
 * the dictionary in step with the dots on screen.
 */
using System;
using System.Collections.Generic;

using Android.Content;
using Android.Content.Res;
using Android.Support.V4.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace MILEZO.MOB.UI.Widget
{
    public class PageIndicator : LinearLayout
    {
        public event EventHandler<PageIndicatorClickEventArgs> IndicatorClick;
        /// <summary>
        /// A view's Tag must be a Java object, so the page index is wrapped in this subclass.
        /// </summary>
        class PageCountValueWrapper : Java.Lang.Object
        {
            public int Index { get; set; }
        }

        private LinearLayout mLayout;
        private int mTotalPageCount;
        private int mCurrentPage;
        /// <summary>
        /// Filled and emptied only by the layout's child events, never directly.
        /// </summary>
        private Dictionary<int, ImageView> mViewHolder = new Dictionary<int, ImageView>();

        protected PageIndicator(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public PageIndicator(Context context) : base(context)
        {
            Initialize(context);
        }

        public PageIndicator(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize(context);
            TypedArray a = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.AppPageIndicatorStyle, Resource.Attribute.appPageIndicatorStyle, Resource.Style.PageIndicator);
            UpdateControlFromStyledAttributes(a);
            a.Recycle();
        }

        public PageIndicator(Context context, IAttributeSet attrs, int defStyleAttrs) : base(context, attrs, defStyleAttrs)
        {
            Initialize(context);
            TypedArray a = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.AppPageIndicatorStyle, Resource.Attribute.appPageIndicatorStyle, Resource.Style.PageIndicator);
            UpdateControlFromStyledAttributes(a);
            a.Recycle();
        }

        public PageIndicator(Context context, IAttributeSet attrs, int defStyleAttrs, int defStyleRes) : base(context, attrs, defStyleAttrs, defStyleRes)
        {
            Initialize(context);
            TypedArray a = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.AppPageIndicatorStyle, Resource.Attribute.appPageIndicatorStyle, Resource.Style.PageIndicator);
            UpdateControlFromStyledAttributes(a);
            a.Recycle();
        }

        /// <summary>
        /// Both values are set before the rebuild, so the new current dot is coloured correctly in
        /// one pass.
        /// </summary>
        public void SetPageInformation(int totalPageCount, int currentPage)
        {
            mTotalPageCount = totalPageCount;
            mCurrentPage = currentPage;
            InitializePageDisplay();
        }

        public void SetTotalPageCount(int totalPageCount)
        {
            mTotalPageCount = totalPageCount;
            InitializePageDisplay();
        }

        /// <summary>
        /// Only recolours the dots. A page outside 0 to count minus 1 leaves no dot highlighted.
        /// </summary>
        public void SetCurrentPage(int currentPage)
        {
            mCurrentPage = currentPage;
            UpdateCurrentPageDisplay();
        }

        private void Initialize(Context context)
        {
            Inflate(context, Resource.Layout.widget_pageindicator, this);
            mLayout = FindViewById<LinearLayout>(Resource.Id.PageIndicator_Layout);
            mLayout.ChildViewAdded += Layout_ChildViewAdded;
            mLayout.ChildViewRemoved += Layout_ChildViewRemoved;
        }

        private void UpdateControlFromStyledAttributes(TypedArray typeArray)
        {
            mTotalPageCount = typeArray.GetInteger(Resource.Styleable.AppPageIndicatorStyle_pageCount, 0);
            mCurrentPage = typeArray.GetInteger(Resource.Styleable.AppPageIndicatorStyle_pageNumber, 0);
            InitializePageDisplay();
        }

        private void InitializePageDisplay()
        {
            // Removing the old dots fires ChildViewRemoved for each one, which clears the
            // dictionary before dots with the same indices are added. Without this, Dictionary.Add
            // would throw on a repeated key.
            mLayout.RemoveAllViews();
            for (int i = 0; i < mTotalPageCount; i++)
            {
                ImageView pageIndicator = new ImageView(Context);
                // Example: with 3 pages and current page 1, dot 1 gets color007 and dots 0 and 2
                // get color4.
                pageIndicator.SetColorFilter(new Android.Graphics.Color(ContextCompat.GetColor(Context, i == mCurrentPage ? Resource.Color.color007 : Resource.Color.color4)));
                pageIndicator.SetImageResource(Resource.Drawable.ico_misc_pageindicator);
                // The Tag must be set before AddView, because adding fires Layout_ChildViewAdded,
                // which reads it straight away.
                pageIndicator.Tag = new PageCountValueWrapper() { Index = i };
                mLayout.AddView(pageIndicator);
            }
        }

        private void UpdateCurrentPageDisplay()
        {
            // Works from the dictionary rather than from the layout's children, so no dots are
            // created or removed.
            foreach (KeyValuePair<int, ImageView> pair in mViewHolder)
            {
                var imageView = pair.Value;
                PageCountValueWrapper count = (PageCountValueWrapper)imageView.Tag;
                imageView.SetColorFilter(new Android.Graphics.Color(ContextCompat.GetColor(Context, count.Index == mCurrentPage ? Resource.Color.color007 : Resource.Color.color4)));
            }
        }

        private void Layout_ChildViewAdded(object sender, ViewGroup.ChildViewAddedEventArgs e)
        {
            // Each ImageView child is cast to carry a PageCountValueWrapper tag, which holds for
            // the dots this class creates.
            if (e.Child is ImageView imageView)
            {
                PageCountValueWrapper count = (PageCountValueWrapper)imageView.Tag;
                mViewHolder.Add(count.Index, imageView);
                e.Child.Click += ChildViewIndicatorClick;
            }
        }

        private void Layout_ChildViewRemoved(object sender, ViewGroup.ChildViewRemovedEventArgs e)
        {
            if (e.Child is ImageView imageView)
            {
                e.Child.Click -= ChildViewIndicatorClick;
                PageCountValueWrapper count = (PageCountValueWrapper)imageView.Tag;
                mViewHolder.Remove(count.Index);
            }
        }

        private void ChildViewIndicatorClick(object sender, EventArgs e)
        {
            if (sender is ImageView imageView)
            {
                PageCountValueWrapper count = (PageCountValueWrapper)imageView.Tag;
                // Tapping does not move the highlight, so the handler has to call SetCurrentPage
                // for that. PageCount carries the tapped dot's index.
                OnIndicatorClick(new PageIndicatorClickEventArgs() { PageCount = count.Index });
            }
        }

        protected void OnIndicatorClick(PageIndicatorClickEventArgs e)
        {
            IndicatorClick?.Invoke(this, e);
        }
    }

    public class PageIndicatorClickEventArgs : EventArgs
    {
        public int PageCount { get; set; }
    }
}
