// Stand-in for the Android host API (Android Support Design: TabLayout, Snackbar, FloatingActionButton, CoordinatorLayout): only the members this app calls.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Support.Design.Widget
{
    /// <summary>
    /// Passes only its constructors through: no child behaviours are coordinated here, unlike the
    /// support library's CoordinatorLayout.
    /// </summary>
    public class CoordinatorLayout : ViewGroup
    {
        public CoordinatorLayout(Context context) : base(context) { }
        public CoordinatorLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public CoordinatorLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
    }

    public class FloatingActionButton : ImageButton
    {
        public FloatingActionButton(Context context) : base(context) { }
        public FloatingActionButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public FloatingActionButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        /// <summary>
        /// Shows at once with no scale animation, unlike the support library, which animates it;
        /// Hide likewise goes straight to Gone.
        /// </summary>
        public void Show() { Visibility = ViewStates.Visible; }

        public void Hide() { Visibility = ViewStates.Gone; }
    }

    /// <summary>Tabs, one per page of the pager it is set up with; tapping a tab selects it.</summary>
    public class TabLayout : HorizontalScrollView
    {
        public const int ModeScrollable = 0;
        public const int ModeFixed = 1;
        public const int GravityFill = 0;
        public const int GravityCenter = 1;

        private readonly List<Tab> mTabs = new List<Tab>();
        private readonly List<IOnTabSelectedListener> mListeners = new List<IOnTabSelectedListener>();
        private readonly LinearLayout mStrip;
        private Tab mSelected;
        private ViewPager mViewPager;
        private PageListener mPageListener;
        private Android.Database.DataSetObserver mAdapterObserver;
        private PagerAdapter mPagerAdapter;

        public TabLayout(Context context) : this(context, null) { }

        public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            mStrip = new LinearLayout(context);
            AddView(mStrip);
            TabMode = ModeFixed;
        }

        public TabLayout(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }

        /// <summary>
        /// Stored only; the strip's layout ignores TabMode and TabGravity here, unlike the support
        /// library, where they change how tabs are sized and placed.
        /// </summary>
        public int TabMode { get; set; }

        public int TabGravity { get; set; }

        public int TabCount { get { return mTabs.Count; } }

        public int SelectedTabPosition { get { return mSelected == null ? -1 : mSelected.Position; } }

        internal IEnumerable<string> TabTexts() { return mTabs.Select(t => t.Text); }

        public Tab GetTabAt(int index) { return index >= 0 && index < mTabs.Count ? mTabs[index] : null; }

        public Tab NewTab() { return new Tab(this); }

        public void AddTab(Tab tab) { AddTab(tab, mTabs.Count == 0); }

        public void AddTab(Tab tab, bool setSelected)
        {
            // A tab made by another TabLayout is not rejected here; the support library throws
            // IllegalArgumentException for it.
            tab.Position = mTabs.Count;
            mTabs.Add(tab);
            mStrip.AddView(tab.View);
            if (setSelected) SelectTab(tab);
        }

        public void RemoveAllTabs()
        {
            mTabs.Clear();
            mStrip.RemoveAllViews();
            mSelected = null;
        }

        public void AddOnTabSelectedListener(IOnTabSelectedListener listener) { if (!mListeners.Contains(listener)) mListeners.Add(listener); }

        public void RemoveOnTabSelectedListener(IOnTabSelectedListener listener) { mListeners.Remove(listener); }

        public void ClearOnTabSelectedListeners() { mListeners.Clear(); }

        /// <summary>The user tapped a tab.</summary>
        internal void PerformTabClick(int position)
        {
            Tab tab = GetTabAt(position);
            if (tab == null) throw new ArgumentOutOfRangeException("position");
            SelectTab(tab);
        }

        internal void SelectTab(Tab tab)
        {
            Tab current = mSelected;
            if (current == tab)
            {
                if (current != null)
                {
                    foreach (IOnTabSelectedListener listener in mListeners.ToList()) listener.OnTabReselected(tab);
                }
                return;
            }
            mSelected = tab;
            foreach (Tab each in mTabs) each.View.Selected = each == tab;
            if (current != null)
            {
                foreach (IOnTabSelectedListener listener in mListeners.ToList()) listener.OnTabUnselected(current);
            }
            if (tab != null)
            {
                foreach (IOnTabSelectedListener listener in mListeners.ToList()) listener.OnTabSelected(tab);
                if (mViewPager != null && mViewPager.CurrentItem != tab.Position) mViewPager.CurrentItem = tab.Position;
            }
        }

        /// <summary>Makes a tab per page of the pager's adapter; tabs and pages follow each other.</summary>
        public void SetupWithViewPager(ViewPager viewPager)
        {
            if (mViewPager != null && mPageListener != null) mViewPager.RemoveOnPageChangeListener(mPageListener);
            mViewPager = viewPager;
            if (viewPager == null)
            {
                SetPagerAdapter(null);
                return;
            }
            if (mPageListener == null) mPageListener = new PageListener(this);
            viewPager.AddOnPageChangeListener(mPageListener);
            // The adapter is read only at this point; a later adapter swap on the pager does not
            // rebuild the tabs, unlike the support library, which listens for adapter changes.
            SetPagerAdapter(viewPager.Adapter);
        }

        private void SetPagerAdapter(PagerAdapter adapter)
        {
            if (mPagerAdapter != null && mAdapterObserver != null) mPagerAdapter.UnregisterDataSetObserver(mAdapterObserver);
            mPagerAdapter = adapter;
            if (adapter != null)
            {
                if (mAdapterObserver == null) mAdapterObserver = new AdapterObserver(this);
                adapter.RegisterDataSetObserver(mAdapterObserver);
            }
            PopulateFromPagerAdapter();
        }

        private void PopulateFromPagerAdapter()
        {
            RemoveAllTabs();
            if (mPagerAdapter == null) return;
            int count = mPagerAdapter.Count;
            for (int i = 0; i < count; i++)
            {
                Tab tab = NewTab();
                tab.SetText(mPagerAdapter.GetPageTitle(i));
                AddTab(tab, false);
            }
            if (mViewPager != null && count > 0)
            {
                int current = mViewPager.CurrentItem;
                if (current != SelectedTabPosition && current < mTabs.Count) SelectTab(mTabs[current]);
            }
        }

        private sealed class PageListener : Java.Lang.Object, ViewPager.IOnPageChangeListener
        {
            private readonly TabLayout mTabs;
            public PageListener(TabLayout tabs) { mTabs = tabs; }
            public void OnPageScrollStateChanged(int state) { }
            /// <summary>
            /// Empty here, so no indicator follows a drag; the support library moves its indicator
            /// with the scroll offset.
            /// </summary>
            public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels) { }
            public void OnPageSelected(int position)
            {
                if (mTabs.SelectedTabPosition != position && position < mTabs.TabCount) mTabs.SelectTab(mTabs.GetTabAt(position));
            }
        }

        private sealed class AdapterObserver : Android.Database.DataSetObserver
        {
            private readonly TabLayout mTabs;
            public AdapterObserver(TabLayout tabs) { mTabs = tabs; }
            public override void OnChanged() { mTabs.PopulateFromPagerAdapter(); }
            public override void OnInvalidated() { mTabs.PopulateFromPagerAdapter(); }
        }

        public interface IOnTabSelectedListener : IJavaObject
        {
            void OnTabReselected(Tab tab);
            void OnTabSelected(Tab tab);
            void OnTabUnselected(Tab tab);
        }

        public sealed class Tab : Java.Lang.Object
        {
            private readonly TabLayout mParent;
            private readonly TabView mView;

            internal Tab(TabLayout parent)
            {
                mParent = parent;
                mView = new TabView(parent.Context, this);
                Position = -1;
            }

            internal TabView View { get { return mView; } }

            public int Position { get; internal set; }

            public string Text { get { return mView.Text; } }

            public Java.Lang.Object Tag { get; set; }

            public bool IsSelected { get { return mParent.mSelected == this; } }

            /// <summary>
            /// Null becomes an empty string here, so Text never gives null; the support library
            /// keeps what was set.
            /// </summary>
            public Tab SetText(string text) { mView.Text = text ?? string.Empty; return this; }

            public void Select() { mParent.SelectTab(this); }
        }

        internal sealed class TabView : TextView
        {
            private readonly Tab mTab;

            public TabView(Context context, Tab tab) : base(context)
            {
                mTab = tab;
                Clickable = true;
            }

            public override bool PerformClick()
            {
                mTab.Select();
                return true;
            }
        }



    }

    public abstract class BaseTransientBottomBar : Java.Lang.Object
    {
        public const int LengthIndefinite = -2;
        public const int LengthShort = -1;
        public const int LengthLong = 0;
    }

    /// <summary>A message bar at the bottom of the screen (its view is added to the screen while shown).</summary>
    public sealed class Snackbar : BaseTransientBottomBar
    {
        private static Snackbar sCurrent;

        private readonly ViewGroup mParent;
        private readonly LinearLayout mView;
        private readonly TextView mMessage;
        private readonly Button mAction;
        private readonly List<Callback> mCallbacks = new List<Callback>();
        private int mDuration;
        private bool mShown;

        private Snackbar(ViewGroup parent, string text, int duration)
        {
            mParent = parent;
            mDuration = duration;
            Context context = parent.Context;
            mView = new LinearLayout(context);
            mMessage = new TextView(context);
            mMessage.Id = AppResources.GetId("id", "snackbar_text");
            mMessage.Text = text ?? string.Empty;
            mView.AddView(mMessage);
            mAction = new Button(context);
            mAction.Id = AppResources.GetId("id", "snackbar_action");
            mAction.Visibility = ViewStates.Gone;
            mView.AddView(mAction);
        }

        /// <summary>The nearest coordinator layout, else the window's content frame, else the top of the view's tree.</summary>
        private static ViewGroup FindSuitableParent(Android.Views.View view)
        {
            ViewGroup fallback = null;
            for (Android.Views.View v = view; v != null; v = v.Parent as Android.Views.View)
            {
                if (v is CoordinatorLayout) return (ViewGroup)v;
                if (v is FrameLayout && v.Id == Android.Resource.Id.Content) return (ViewGroup)v;
                // Any view group serves as fallback here; the support library keeps only frame
                // layouts as fallbacks.
                if (v is ViewGroup) fallback = (ViewGroup)v;
            }
            return fallback;
        }

        public static Snackbar Make(Android.Views.View view, string text, int duration)
        {
            ViewGroup parent = FindSuitableParent(view);
            if (parent == null) throw new Java.Lang.IllegalArgumentException("No suitable parent found from the given view. Please provide a valid view.");
            return new Snackbar(parent, text, duration);
        }

        public static Snackbar Make(Android.Views.View view, int resId, int duration)
        {
            return Make(view, view.Resources.GetString(resId), duration);
        }

        public Android.Views.View View { get { return mView; } }

        public int Duration { get { return mDuration; } set { mDuration = value; } }

        public bool IsShown { get { return mShown; } }

        public Snackbar SetText(string message) { mMessage.Text = message; return this; }

        public Snackbar SetAction(string text, Action<Android.Views.View> clickHandler)
        {
            if (string.IsNullOrEmpty(text) || clickHandler == null)
            {
                mAction.Visibility = ViewStates.Gone;
                return this;
            }
            mAction.Text = text;
            mAction.Visibility = ViewStates.Visible;
            mAction.SetOnClickListener(null);
            mAction.Click += (sender, e) =>
            {
                clickHandler(mAction);
                DispatchDismiss(Callback.DismissEventAction);
            };
            return this;
        }

        public Snackbar SetActionTextColor(int color) { mAction.SetTextColor(new Color(color)); return this; }

        public Snackbar SetActionTextColor(Color color) { mAction.SetTextColor(color); return this; }

        public Snackbar AddCallback(Callback callback) { if (callback != null) mCallbacks.Add(callback); return this; }

        public Snackbar RemoveCallback(Callback callback) { mCallbacks.Remove(callback); return this; }

        public void Show()
        {
            Snackbar previous = sCurrent;
            if (previous != null && previous != this) previous.DispatchDismiss(Callback.DismissEventConsecutive);
            sCurrent = this;
            if (!mShown)
            {
                mShown = true;
                if (mView.Parent == null) mParent.AddView(mView);
                // OnShown comes at once with no slide-in, unlike the support library, which calls
                // it when the enter animation ends.
                foreach (Callback callback in mCallbacks.ToList()) callback.OnShown(this);
            }
            if (mDuration != LengthIndefinite)
            {
                long delay = mDuration == LengthShort ? 1500 : mDuration == LengthLong ? 2750 : mDuration;
                UiLoop.Post(() => DispatchDismiss(Callback.DismissEventTimeout), delay, this);
            }
        }

        public void Dismiss()
        {
            DispatchDismiss(Callback.DismissEventManual);
        }

        private void DispatchDismiss(int dismissEvent)
        {
            if (!mShown) return;
            mShown = false;
            UiLoop.RemoveToken(this);
            if (sCurrent == this) sCurrent = null;
            // The view goes at once with no slide-out; the support library calls OnDismissed only
            // after its exit animation.
            if (mView.Parent is ViewGroup) ((ViewGroup)mView.Parent).RemoveView(mView);
            foreach (Callback callback in mCallbacks.ToList()) callback.OnDismissed(this, dismissEvent);
        }

        public class Callback : Java.Lang.Object
        {
            /// <summary>
            /// No swipe gesture exists in this stub, so this event is never dispatched.
            /// </summary>
            public const int DismissEventSwipe = 0;
            public const int DismissEventAction = 1;
            public const int DismissEventTimeout = 2;
            public const int DismissEventManual = 3;
            public const int DismissEventConsecutive = 4;

            public virtual void OnDismissed(Snackbar transientBottomBar, int @event) { }

            public virtual void OnShown(Snackbar sb) { }
        }
    }
}
