// Stand-in for the Android host API (Android Support v7 AppCompat: AppCompatActivity, ActionBar, drawer toggle, AlertDialog): only the members this app calls.
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Views;

namespace Android.Support.V7.App
{
    public class AppCompatActivity : FragmentActivity
    {
        private ActionBar mActionBar;

        public AppCompatActivity()
        {
        }

        protected AppCompatActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>The action bar, once a toolbar has been set as one.</summary>
        public ActionBar SupportActionBar { get { return mActionBar; } }

        public void SetSupportActionBar(Android.Support.V7.Widget.Toolbar toolbar)
        {
            mActionBar = toolbar == null ? null : new ActionBar(this, toolbar);
            InvalidateOptionsMenu();
        }
    }

    /// <summary>The app bar of an activity: home button settings, icon and title.</summary>
    public class ActionBar : Java.Lang.Object
    {
        private readonly Activity mActivity;

        internal ActionBar(Activity activity, Android.Support.V7.Widget.Toolbar toolbar)
        {
            mActivity = activity;
            Toolbar = toolbar;
            IsShowing = true;
        }

        internal Android.Support.V7.Widget.Toolbar Toolbar { get; private set; }

        internal bool DisplayHomeAsUpEnabled { get; private set; }

        internal bool HomeButtonEnabled { get; private set; }

        internal bool DisplayShowHomeEnabled { get; private set; }

        internal Drawable HomeAsUpIndicator { get; private set; }

        internal string HomeActionContentDescription { get; private set; }

        internal int Icon { get; private set; }

        internal Drawable BackgroundDrawable { get; private set; }

        public bool IsShowing { get; private set; }

        public string Title
        {
            get { return Toolbar.Title; }
            set { Toolbar.Title = value; }
        }

        /// <summary>
        /// Setters here only store their value, and Show and Hide only flip IsShowing; on the
        /// platform these calls change the drawn app bar.
        /// </summary>
        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) { DisplayHomeAsUpEnabled = showHomeAsUp; }

        public void SetDisplayShowHomeEnabled(bool showHome) { DisplayShowHomeEnabled = showHome; }

        public void SetHomeButtonEnabled(bool enabled) { HomeButtonEnabled = enabled; }

        public void SetHomeAsUpIndicator(Drawable indicator) { HomeAsUpIndicator = indicator; }

        public void SetHomeAsUpIndicator(int resId) { HomeAsUpIndicator = resId == 0 ? null : Drawable.FromResource(resId); }

        public void SetHomeActionContentDescription(string description) { HomeActionContentDescription = description; }

        public void SetIcon(int resId) { Icon = resId; }

        public void SetBackgroundDrawable(Drawable d) { BackgroundDrawable = d; }

        public void Show() { IsShowing = true; }

        public void Hide() { IsShowing = false; }

        public bool InvalidateOptionsMenu()
        {
            mActivity.InvalidateOptionsMenu();
            return true;
        }
    }

    /// <summary>Ties the home button to a drawer layout: the button opens and closes the start drawer.</summary>
    public class ActionBarDrawerToggle : Java.Lang.Object, DrawerLayout.IDrawerListener
    {
        private readonly Activity mActivity;
        private readonly DrawerLayout mDrawerLayout;

        /// <summary>
        /// The two content description resources are ignored here, while the AppCompat toggle uses
        /// them to describe the home button as the drawer opens and closes.
        /// </summary>
        public ActionBarDrawerToggle(Activity activity, DrawerLayout drawerLayout, int openDrawerContentDescRes, int closeDrawerContentDescRes)
        {
            mActivity = activity;
            mDrawerLayout = drawerLayout;
            DrawerIndicatorEnabled = true;
        }

        public bool DrawerIndicatorEnabled { get; set; }

        /// <summary>
        /// These listener methods do nothing here; the AppCompat toggle moves and flips its drawer
        /// indicator as the drawer slides, opens and closes.
        /// </summary>
        public virtual void OnDrawerOpened(Android.Views.View drawerView) { }

        public virtual void OnDrawerClosed(Android.Views.View drawerView) { }

        public virtual void OnDrawerSlide(Android.Views.View drawerView, float slideOffset) { }

        public virtual void OnDrawerStateChanged(int newState) { }

        /// <summary>
        /// SyncState does nothing here; the AppCompat toggle sets its indicator to match whether
        /// the drawer is open.
        /// </summary>
        public void SyncState() { }

        public void OnConfigurationChanged(Configuration newConfig) { }

        public bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item == null || item.ItemId != Android.Resource.Id.Home || !DrawerIndicatorEnabled) return false;
            Android.Views.View drawer = Enumerable.Range(0, mDrawerLayout.ChildCount).Select(mDrawerLayout.GetChildAt)
                .FirstOrDefault(c => mDrawerLayout.IsDrawer(c) && IsStart(((DrawerLayout.LayoutParams)c.LayoutParameters).Gravity));
            if (drawer == null) return false;
            if (mDrawerLayout.GetDrawerLockMode(drawer) != DrawerLayout.LockModeUnlocked && !mDrawerLayout.IsDrawerOpen(drawer)) return false;
            if (mDrawerLayout.IsDrawerOpen(drawer)) mDrawerLayout.CloseDrawer(drawer); else mDrawerLayout.OpenDrawer(drawer);
            return true;
        }

        private static bool IsStart(GravityFlags gravity)
        {
            return (gravity & GravityFlags.Start) == GravityFlags.Start || (gravity & GravityFlags.Left) == GravityFlags.Left && (gravity & GravityFlags.Right) != GravityFlags.Right;
        }
    }

    public class AppCompatDialog : Dialog
    {
        public AppCompatDialog(Context context) : base(context)
        {
        }

        public AppCompatDialog(Context context, int theme) : base(context, theme)
        {
        }
    }

    public class AlertDialog : AppCompatDialog
    {
        protected internal AlertDialog(Context context) : base(context)
        {
        }

        public class Builder : Java.Lang.Object
        {
            private readonly Context mContext;
            private Android.Views.View mView;
            private string mTitle;
            private bool mCancelable = true;

            public Builder(Context context)
            {
                mContext = context;
            }

            /// <summary>
            /// The theme resource is ignored here, unlike AppCompat, which styles the dialog with
            /// it.
            /// </summary>
            public Builder(Context context, int themeResId) : this(context)
            {
            }

            public Context Context { get { return mContext; } }

            public Builder SetView(Android.Views.View view) { mView = view; return this; }

            public Builder SetTitle(string title) { mTitle = title; return this; }

            public Builder SetCancelable(bool cancelable) { mCancelable = cancelable; return this; }

            public AlertDialog Create()
            {
                var dialog = new AlertDialog(mContext);
                if (mTitle != null) dialog.SetTitle(mTitle);
                dialog.SetCancelable(mCancelable);
                if (mView != null) dialog.SetContentView(mView);
                return dialog;
            }

            public AlertDialog Show()
            {
                AlertDialog dialog = Create();
                dialog.Show();
                return dialog;
            }
        }
    }
}
