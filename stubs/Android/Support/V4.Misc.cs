// Stand-in for the Android host API (Android Support v4: Content, Graphics.Drawable, View, Widget): only the members this app calls.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Support.V4.Content
{
    public class ContextCompat : Java.Lang.Object
    {
        public static Permission CheckSelfPermission(Context context, string permission)
        {
            return context.CheckSelfPermission(permission);
        }

        public static int GetColor(Context context, int id)
        {
            return context.Resources.GetColor(id, context.Theme);
        }

        public static ColorStateList GetColorStateList(Context context, int id)
        {
            return context.Resources.GetColorStateList(id, context.Theme);
        }

        public static Drawable GetDrawable(Context context, int id)
        {
            return context.Resources.GetDrawable(id, context.Theme);
        }
    }

    public class FileProvider : ContentProvider
    {
        /// <summary>A content URI for a file; here the file's own URI, which the resolver opens.</summary>
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file)
        {
            // The authority is ignored and a file: URI comes back. The real FileProvider returns a
            // content: URI built from the authority and the paths configured for it, and throws
            // IllegalArgumentException for a file outside those paths.
            return Android.Net.Uri.FromFile(file);
        }
    }

    public sealed class PermissionChecker : Java.Lang.Object
    {
        public const int PermissionGranted = 0;
        public const int PermissionDenied = -1;

        public static int CheckSelfPermission(Context context, string permission)
        {
            // Only the permission itself is checked. The real PermissionChecker also checks the
            // app op and can return PERMISSION_DENIED_APP_OP (-2), which has no constant here.
            return (int)context.CheckSelfPermission(permission);
        }
    }
}

namespace Android.Support.V4.Graphics.Drawable
{
    public sealed class DrawableCompat : Java.Lang.Object
    {
        public static Android.Graphics.Drawables.Drawable Wrap(Android.Graphics.Drawables.Drawable drawable) { return drawable; }

        public static void SetTint(Android.Graphics.Drawables.Drawable drawable, int tint) { drawable.SetTint(tint); }

        public static void SetTintList(Android.Graphics.Drawables.Drawable drawable, ColorStateList tint) { drawable.TintList = tint; }

        public static void SetTintMode(Android.Graphics.Drawables.Drawable drawable, PorterDuff.Mode mode) { drawable.TintMode = mode; }
    }
}

namespace Android.Support.V4.View
{
    public sealed class MenuItemCompat : Java.Lang.Object
    {
        public static Android.Views.View GetActionView(IMenuItem item) { return item.ActionView; }
    }

    /// <summary>Supplies a pager's pages.</summary>
    public abstract class PagerAdapter : Java.Lang.Object
    {
        public const int PositionUnchanged = -1;
        public const int PositionNone = -2;

        private readonly List<Android.Database.DataSetObserver> mObservers = new List<Android.Database.DataSetObserver>();

        protected PagerAdapter()
        {
        }

        protected PagerAdapter(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        public abstract int Count { get; }

        public abstract bool IsViewFromObject(Android.Views.View view, Java.Lang.Object @object);

        public virtual void StartUpdate(ViewGroup container) { }

        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            throw new Java.Lang.UnsupportedOperationException("Required method instantiateItem was not overridden");
        }

        public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            throw new Java.Lang.UnsupportedOperationException("Required method destroyItem was not overridden");
        }

        public virtual void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object) { }

        public virtual void FinishUpdate(ViewGroup container) { }

        public virtual int GetItemPosition(Java.Lang.Object @object) { return PositionUnchanged; }

        public virtual Java.Lang.ICharSequence GetPageTitleFormatted(int position) { return null; }

        public string GetPageTitle(int position)
        {
            Java.Lang.ICharSequence title = GetPageTitleFormatted(position);
            return title == null ? null : title.ToString();
        }

        public virtual float GetPageWidth(int position) { return 1f; }

        public virtual IParcelable SaveState() { return null; }

        public virtual void RestoreState(IParcelable state, Java.Lang.ClassLoader loader) { }

        public virtual void NotifyDataSetChanged()
        {
            foreach (var observer in mObservers.ToList()) observer.OnChanged();
        }

        /// <summary>
        /// A duplicate registration is skipped silently, and unregistering an observer that was
        /// never registered does nothing. The real PagerAdapter throws IllegalStateException in
        /// both cases.
        /// </summary>
        public virtual void RegisterDataSetObserver(Android.Database.DataSetObserver observer) { if (!mObservers.Contains(observer)) mObservers.Add(observer); }

        public virtual void UnregisterDataSetObserver(Android.Database.DataSetObserver observer) { mObservers.Remove(observer); }
    }

    /// <summary>Pages through its adapter's pages: the current one and one on each side are instantiated.</summary>
    public class ViewPager : ViewGroup
    {
        public const int ScrollStateIdle = 0;
        public const int ScrollStateDragging = 1;
        public const int ScrollStateSettling = 2;

        private sealed class ItemInfo
        {
            public int Position;
            public Java.Lang.Object Object;
        }

        private PagerAdapter mAdapter;
        private readonly List<ItemInfo> mItems = new List<ItemInfo>();
        private int mCurItem;
        private int mOffscreenPageLimit = 1;
        private bool mPopulatePosted;
        private readonly Observer mObserver;
        private readonly List<IOnPageChangeListener> mListeners = new List<IOnPageChangeListener>();

        public ViewPager(Context context) : base(context) { mObserver = new Observer(this); }

        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs) { mObserver = new Observer(this); }

        protected ViewPager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { mObserver = new Observer(this); }

        public PagerAdapter Adapter
        {
            get { return mAdapter; }
            set
            {
                if (mAdapter != null)
                {
                    mAdapter.UnregisterDataSetObserver(mObserver);
                    mAdapter.StartUpdate(this);
                    foreach (ItemInfo item in mItems.ToList()) mAdapter.DestroyItem(this, item.Position, item.Object);
                    mAdapter.FinishUpdate(this);
                    mItems.Clear();
                    RemoveNonDecorViews();
                    ScrollTo(0, 0);
                }
                mAdapter = value;
                mCurItem = 0;
                if (mAdapter != null)
                {
                    mAdapter.RegisterDataSetObserver(mObserver);
                    PostPopulate();
                }
            }
        }

        public int CurrentItem
        {
            get { return mCurItem; }
            set { SetCurrentItem(value, true); }
        }

        public int OffscreenPageLimit
        {
            get { return mOffscreenPageLimit; }
            set { mOffscreenPageLimit = Math.Max(1, value); PostPopulate(); }
        }

        /// <summary>
        /// The value is only stored and nothing in this class reads it, whereas the real ViewPager
        /// leaves that gap between pages and lays them out again.
        /// </summary>
        public int PageMargin { get; set; }

        /// <summary>
        /// smoothScroll is ignored and the page changes at once. The real ViewPager scrolls to the
        /// page, animating it when smoothScroll is true.
        /// </summary>
        public void SetCurrentItem(int item, bool smoothScroll)
        {
            if (mAdapter == null || mAdapter.Count <= 0) return;
            item = Math.Max(0, Math.Min(item, mAdapter.Count - 1));
            bool changed = mCurItem != item;
            mCurItem = item;
            Populate();
            if (changed) DispatchPageSelected(item);
        }

        /// <summary>The user swiped to a page.</summary>
        internal void PerformSwipeTo(int position)
        {
            // The scroll state goes from dragging straight to idle, without the settling state the
            // real ViewPager reports in between.
            DispatchScrollState(ScrollStateDragging);
            SetCurrentItem(position, true);
            DispatchScrollState(ScrollStateIdle);
        }

        /// <summary>Whether a child is the current page's view (off-screen pages are not shown).</summary>
        internal bool IsCurrentPageView(Android.Views.View child)
        {
            if (mAdapter == null) return true;
            ItemInfo current = mItems.FirstOrDefault(i => i.Position == mCurItem);
            if (current == null) return false;
            if (mAdapter.IsViewFromObject(child, current.Object)) return true;
            return !mItems.Any(i => mAdapter.IsViewFromObject(child, i.Object));
        }

        public void AddOnPageChangeListener(IOnPageChangeListener listener) { mListeners.Add(listener); }

        public void RemoveOnPageChangeListener(IOnPageChangeListener listener) { mListeners.Remove(listener); }

        public void ClearOnPageChangeListeners() { mListeners.Clear(); }

        public event EventHandler<PageSelectedEventArgs> PageSelected;

        public event EventHandler<PageScrollStateChangedEventArgs> PageScrollStateChanged;

        private void DispatchPageSelected(int position)
        {
            foreach (IOnPageChangeListener listener in mListeners.ToList()) listener.OnPageSelected(position);
            EventHandler<PageSelectedEventArgs> handler = PageSelected;
            if (handler != null) handler(this, new PageSelectedEventArgs(position));
            foreach (IOnPageChangeListener listener in mListeners.ToList()) listener.OnPageScrolled(position, 0f, 0);
        }

        private void DispatchScrollState(int state)
        {
            foreach (IOnPageChangeListener listener in mListeners.ToList()) listener.OnPageScrollStateChanged(state);
            EventHandler<PageScrollStateChangedEventArgs> handler = PageScrollStateChanged;
            if (handler != null) handler(this, new PageScrollStateChangedEventArgs(state));
        }

        private void PostPopulate()
        {
            if (mPopulatePosted) return;
            mPopulatePosted = true;
            UiLoop.Post(() =>
            {
                mPopulatePosted = false;
                Populate();
            });
        }

        /// <summary>Instantiates the pages around the current one and destroys the others.</summary>
        private void Populate()
        {
            if (mAdapter == null) return;
            int count = mAdapter.Count;
            mAdapter.StartUpdate(this);
            int start = Math.Max(0, mCurItem - mOffscreenPageLimit);
            int end = Math.Min(count - 1, mCurItem + mOffscreenPageLimit);
            foreach (ItemInfo item in mItems.Where(i => i.Position < start || i.Position > end).ToList())
            {
                mItems.Remove(item);
                mAdapter.DestroyItem(this, item.Position, item.Object);
            }
            for (int position = start; position <= end; position++)
            {
                if (mItems.Any(i => i.Position == position)) continue;
                mItems.Add(new ItemInfo { Position = position, Object = mAdapter.InstantiateItem(this, position) });
            }
            mItems.Sort((a, b) => a.Position.CompareTo(b.Position));
            ItemInfo current = mItems.FirstOrDefault(i => i.Position == mCurItem);
            mAdapter.SetPrimaryItem(this, mCurItem, current == null ? null : current.Object);
            mAdapter.FinishUpdate(this);
        }

        private void DataSetChanged()
        {
            if (mAdapter == null) return;
            int count = mAdapter.Count;
            bool updating = false;
            int newCurrent = mCurItem;
            foreach (ItemInfo item in mItems.ToList())
            {
                int newPosition = mAdapter.GetItemPosition(item.Object);
                if (newPosition == PagerAdapter.PositionUnchanged) continue;
                if (newPosition == PagerAdapter.PositionNone)
                {
                    mItems.Remove(item);
                    if (!updating)
                    {
                        mAdapter.StartUpdate(this);
                        updating = true;
                    }
                    mAdapter.DestroyItem(this, item.Position, item.Object);
                    if (mCurItem == item.Position) newCurrent = Math.Max(0, Math.Min(mCurItem, count - 1));
                    continue;
                }
                if (item.Position != newPosition)
                {
                    if (item.Position == mCurItem) newCurrent = newPosition;
                    item.Position = newPosition;
                }
            }
            if (updating) mAdapter.FinishUpdate(this);
            bool changed = newCurrent != mCurItem;
            mCurItem = count == 0 ? 0 : Math.Max(0, Math.Min(newCurrent, count - 1));
            Populate();
            if (changed) DispatchPageSelected(mCurItem);
        }

        private void RemoveNonDecorViews()
        {
            RemoveAllViews();
        }

        private sealed class Observer : Android.Database.DataSetObserver
        {
            private readonly ViewPager mPager;
            public Observer(ViewPager pager) { mPager = pager; }
            public override void OnChanged() { mPager.DataSetChanged(); }
            public override void OnInvalidated() { mPager.DataSetChanged(); }
        }

        public interface IOnPageChangeListener : IJavaObject
        {
            void OnPageScrollStateChanged(int state);
            void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels);
            void OnPageSelected(int position);
        }

        public class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position) { Position = position; }
            public int Position { get; private set; }
        }


        public class PageScrollStateChangedEventArgs : EventArgs
        {
            public PageScrollStateChangedEventArgs(int state) { State = state; }
            public int State { get; private set; }
        }
    }
}

namespace Android.Support.V4.Widget
{
    /// <summary>A layout with drawers (children with layout_gravity start/end) that open and close.</summary>
    public class DrawerLayout : ViewGroup
    {
        public const int LockModeUnlocked = 0;
        public const int LockModeLockedClosed = 1;
        public const int LockModeLockedOpen = 2;

        private readonly List<IDrawerListener> mListeners = new List<IDrawerListener>();
        private readonly HashSet<Android.Views.View> mOpen = new HashSet<Android.Views.View>();
        private readonly Dictionary<Android.Views.View, int> mLockModes = new Dictionary<Android.Views.View, int>();

        public DrawerLayout(Context context) : base(context) { }

        public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public DrawerLayout(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) { return new LayoutParams(Context, attrs); }

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() { return new LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent); }

        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) { return p is LayoutParams; }

        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) { return new LayoutParams(p); }

        public void AddDrawerListener(IDrawerListener listener) { if (listener != null) mListeners.Add(listener); }

        public void RemoveDrawerListener(IDrawerListener listener) { mListeners.Remove(listener); }

        public bool IsDrawerOpen(Android.Views.View drawer) { return drawer != null && mOpen.Contains(drawer); }

        public bool IsDrawerVisible(Android.Views.View drawer) { return IsDrawerOpen(drawer); }

        /// <summary>A drawer being open: it shows above the content until closed.</summary>
        internal bool IsAnyDrawerOpen { get { return mOpen.Count > 0; } }

        /// <summary>
        /// The drawer opens at once: listeners get a slide offset of 1 and then opened, and
        /// OnDrawerStateChanged is never called. The real DrawerLayout animates, reports
        /// intermediate offsets and state changes, and throws IllegalArgumentException for a view
        /// that is not a drawer, while here any non-null view is accepted.
        /// </summary>
        public void OpenDrawer(Android.Views.View drawer)
        {
            if (drawer == null || mOpen.Contains(drawer)) return;
            mOpen.Add(drawer);
            foreach (IDrawerListener listener in mListeners.ToList())
            {
                listener.OnDrawerSlide(drawer, 1f);
                listener.OnDrawerOpened(drawer);
            }
        }

        public void CloseDrawer(Android.Views.View drawer)
        {
            if (drawer == null || !mOpen.Remove(drawer)) return;
            foreach (IDrawerListener listener in mListeners.ToList())
            {
                listener.OnDrawerSlide(drawer, 0f);
                listener.OnDrawerClosed(drawer);
            }
        }

        public void CloseDrawers()
        {
            foreach (Android.Views.View drawer in mOpen.ToList()) CloseDrawer(drawer);
        }

        public void SetDrawerLockMode(int lockMode, Android.Views.View drawerView)
        {
            if (drawerView == null) return;
            mLockModes[drawerView] = lockMode;
            if (lockMode == LockModeLockedClosed) CloseDrawer(drawerView);
            else if (lockMode == LockModeLockedOpen) OpenDrawer(drawerView);
        }

        public int GetDrawerLockMode(Android.Views.View drawerView)
        {
            int mode;
            return drawerView != null && mLockModes.TryGetValue(drawerView, out mode) ? mode : LockModeUnlocked;
        }

        /// <summary>A drawer child (layout_gravity start/end); the content is the other children.</summary>
        internal bool IsDrawer(Android.Views.View child)
        {
            var lp = child.LayoutParameters as LayoutParams;
            return lp != null && lp.Gravity != GravityFlags.NoGravity;
        }

        public interface IDrawerListener : IJavaObject
        {
            void OnDrawerClosed(Android.Views.View drawerView);
            void OnDrawerOpened(Android.Views.View drawerView);
            void OnDrawerSlide(Android.Views.View drawerView, float slideOffset);
            void OnDrawerStateChanged(int newState);
        }



        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }

            public LayoutParams(ViewGroup.LayoutParams source) : base(source)
            {
                var drawer = source as LayoutParams;
                if (drawer != null) Gravity = drawer.Gravity;
            }

            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
                XmlAttributeSet xml = attrs as XmlAttributeSet;
                string gravity = xml == null ? null : xml.Get("android:layout_gravity");
                if (gravity != null) Gravity = Android.Widget.TextView.ParseGravity(gravity);
            }

            public GravityFlags Gravity { get; set; }
        }
    }
}

namespace Java.Lang
{
    public class UnsupportedOperationException : RuntimeException
    {
        public UnsupportedOperationException() { }
        public UnsupportedOperationException(string message) : base(message) { }
    }
}
