// Stand-in for the Android host API (Android Support v4: FragmentActivity, DialogFragment, pager adapters, compat helpers): only the members this app calls.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Support.V4.View;

namespace Android.Support.V4.App
{
    using View = Android.Views.View;

    public class SupportActivity : Activity
    {
        public SupportActivity()
        {
        }

        protected SupportActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    /// <summary>An activity hosting support fragments: their states follow its own.</summary>
    public class FragmentActivity : SupportActivity
    {
        private readonly FragmentManager mFragments;
        private bool mCreated;
        private readonly Dictionary<int, Fragment> mPendingFragmentResults = new Dictionary<int, Fragment>();
        private int mNextFragmentRequestIndex;

        public FragmentActivity()
        {
            mFragments = new FragmentManager(this, null);
        }

        protected FragmentActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            mFragments = new FragmentManager(this, null);
        }

        public FragmentManager SupportFragmentManager { get { return mFragments; } }

        public virtual void OnAttachFragment(Fragment fragment) { }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (savedInstanceState != null) mFragments.RestoreAllState(savedInstanceState);
            mFragments.MoveHostState(Fragment.Created);
        }

        protected override void OnStart()
        {
            base.OnStart();
            mFragments.NoteStateNotSaved();
            if (!mCreated)
            {
                mCreated = true;
                mFragments.MoveHostState(Fragment.ActivityCreated);
            }
            mFragments.ExecutePendingTransactions();
            mFragments.MoveHostState(Fragment.Started);
        }

        protected override void OnResume()
        {
            base.OnResume();
            mFragments.NoteStateNotSaved();
            mFragments.ExecutePendingTransactions();
        }

        protected override void OnPostResume()
        {
            base.OnPostResume();
            OnResumeFragments();
        }

        protected virtual void OnResumeFragments()
        {
            mFragments.MoveHostState(Fragment.ResumedState);
        }

        protected override void OnPause()
        {
            base.OnPause();
            mFragments.MoveHostState(Fragment.Started);
        }

        protected override void OnStop()
        {
            base.OnStop();
            mFragments.MoveHostState(Fragment.ActivityCreated);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            mFragments.MoveHostState(Fragment.Initializing);
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            mFragments.SaveAllState(outState);
        }

        /// <summary>Back pops the fragment back stack first; with nothing to pop, the activity finishes.</summary>
        public override void OnBackPressed()
        {
            if (!mFragments.IsStateSaved && mFragments.PopBackStackImmediate()) return;
            base.OnBackPressed();
        }

        /// <summary>Results for fragments carry the fragment's number in the upper 16 bits of the request code.</summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            int index = requestCode >> 16;
            if (index != 0)
            {
                Fragment fragment;
                if (mPendingFragmentResults.TryGetValue(index, out fragment))
                {
                    mPendingFragmentResults.Remove(index);
                    fragment.OnActivityResult(requestCode & 0xffff, (int)resultCode, data);
                }
                return;
            }
            base.OnActivityResult(requestCode, resultCode, data);
        }

        internal void DispatchFragmentResult(Fragment fragment, int requestCode, Result resultCode, Intent data)
        {
            if ((requestCode & 0xffff0000) != 0) throw new Java.Lang.IllegalArgumentException("Can only use lower 16 bits for requestCode");
            int index = ++mNextFragmentRequestIndex;
            mPendingFragmentResults[index] = fragment;
            DispatchActivityResult((index << 16) + (requestCode & 0xffff), resultCode, data);
        }

        internal override bool CreatePanelMenu(IMenu menu)
        {
            bool show = base.CreatePanelMenu(menu);
            show |= mFragments.DispatchCreateOptionsMenu(menu, MenuInflater);
            return show;
        }

        internal override bool PreparePanelMenu(IMenu menu)
        {
            bool show = base.PreparePanelMenu(menu);
            mFragments.DispatchPrepareOptionsMenu(menu);
            return show;
        }

        internal override bool PerformMenuItemSelected(IMenuItem item)
        {
            if (base.PerformMenuItemSelected(item)) return true;
            return mFragments.DispatchOptionsItemSelected(item);
        }

        public void SupportInvalidateOptionsMenu()
        {
            InvalidateOptionsMenu();
        }
    }

    /// <summary>A fragment shown as a dialog window (or embedded when added to a container).</summary>
    public class DialogFragment : Fragment, IDialogInterfaceOnCancelListener, IDialogInterfaceOnDismissListener
    {
        private Dialog mDialog;
        private bool mShowsDialog = true;
        private bool mViewDestroyed;
        private bool mDismissed;
        private int mBackStackId = -1;
        private bool mCancelable = true;

        public DialogFragment()
        {
        }

        protected DialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Dialog Dialog { get { return mDialog; } }

        public bool ShowsDialog { get { return mShowsDialog; } set { mShowsDialog = value; } }

        public bool Cancelable
        {
            get { return mCancelable; }
            set
            {
                mCancelable = value;
                if (mDialog != null) mDialog.SetCancelable(value);
            }
        }

        /// <summary>
        /// Style and theme are dropped here. The real DialogFragment stores them, and its default
        /// OnCreateDialog builds the dialog with that theme rather than with the plain Activity
        /// used below.
        /// </summary>
        public void SetStyle(int style, int theme) { }

        public void Show(FragmentManager manager, string tag)
        {
            mDismissed = false;
            FragmentTransaction transaction = manager.BeginTransaction();
            transaction.Add(this, tag);
            transaction.Commit();
        }

        public int Show(FragmentTransaction transaction, string tag)
        {
            mDismissed = false;
            transaction.Add(this, tag);
            mViewDestroyed = false;
            mBackStackId = transaction.Commit();
            return mBackStackId;
        }

        public virtual void Dismiss()
        {
            DismissInternal(false);
        }

        public virtual void DismissAllowingStateLoss()
        {
            DismissInternal(true);
        }

        private void DismissInternal(bool allowStateLoss)
        {
            if (mDismissed) return;
            mDismissed = true;
            if (mDialog != null) mDialog.Dismiss();
            mViewDestroyed = true;
            if (mBackStackId >= 0)
            {
                FragmentManager.PopBackStack(mBackStackId, FragmentManager.PopBackStackInclusive);
                mBackStackId = -1;
            }
            else if (FragmentManager != null)
            {
                FragmentTransaction transaction = FragmentManager.BeginTransaction();
                transaction.Remove(this);
                if (allowStateLoss) transaction.CommitAllowingStateLoss(); else transaction.Commit();
            }
        }

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            return new Dialog(Activity);
        }

        public override LayoutInflater OnGetLayoutInflater(Bundle savedInstanceState)
        {
            if (!mShowsDialog) return base.OnGetLayoutInflater(savedInstanceState);
            if (mDialog == null) mDialog = OnCreateDialog(savedInstanceState);
            return LayoutInflater.From(mDialog != null ? mDialog.Context : RequireContext());
        }

        /// <summary>
        /// Unlike the real DialogFragment, nothing is read back from savedInstanceState, and
        /// OnSaveInstanceState is not overridden. So the dialog's saved state, Cancelable,
        /// ShowsDialog and the back stack id do not survive recreation, and ShowsDialog is always
        /// reset from mContainerId.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            mShowsDialog = mContainerId == 0;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            if (!mShowsDialog) return;
            if (mDialog == null) mDialog = OnCreateDialog(savedInstanceState);
            if (mDialog == null) return;
            View view = View;
            if (view != null)
            {
                if (view.Parent != null) throw new Java.Lang.IllegalStateException("DialogFragment can not be attached to a container view");
                mDialog.SetContentView(view);
            }
            mDialog.OwnerActivity = Activity;
            mDialog.SetCancelable(mCancelable);
            mDialog.SetOnCancelListener(this);
            mDialog.SetOnDismissListener(this);
        }

        public override void OnStart()
        {
            base.OnStart();
            if (mDialog != null)
            {
                mViewDestroyed = false;
                mDialog.Show();
            }
        }

        public override void OnStop()
        {
            base.OnStop();
            if (mDialog != null) mDialog.Hide();
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            if (mDialog != null)
            {
                mViewDestroyed = true;
                mDialog.Dismiss();
                mDialog = null;
            }
        }

        public virtual void OnCancel(IDialogInterface dialog)
        {
        }

        public virtual void OnDismiss(IDialogInterface dialog)
        {
            if (!mViewDestroyed) DismissInternal(true);
        }
    }

    /// <summary>Pages of fragments, kept (detached) when off screen.</summary>
    public abstract class FragmentPagerAdapter : PagerAdapter
    {
        private readonly FragmentManager mFragmentManager;
        private FragmentTransaction mCurTransaction;
        private Fragment mCurrentPrimaryItem;

        protected FragmentPagerAdapter(FragmentManager fm)
        {
            mFragmentManager = fm;
        }

        public abstract Fragment GetItem(int position);

        public virtual long GetItemId(int position) { return position; }

        public override void StartUpdate(ViewGroup container)
        {
            if (container.Id == -1 || container.Id == 0) throw new Java.Lang.IllegalStateException("ViewPager with adapter " + this + " requires a view id");
        }

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            if (mCurTransaction == null) mCurTransaction = mFragmentManager.BeginTransaction();
            long itemId = GetItemId(position);
            string name = "android:switcher:" + container.Id + ":" + itemId;
            Fragment fragment = mFragmentManager.FindFragmentByTag(name);
            if (fragment != null)
            {
                mCurTransaction.Attach(fragment);
            }
            else
            {
                fragment = GetItem(position);
                mCurTransaction.Add(container.Id, fragment, name);
            }
            if (fragment != mCurrentPrimaryItem)
            {
                fragment.SetMenuVisibility(false);
                fragment.SetUserVisibleHint(false);
            }
            return fragment;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            if (mCurTransaction == null) mCurTransaction = mFragmentManager.BeginTransaction();
            mCurTransaction.Detach((Fragment)@object);
        }

        public override void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            var fragment = (Fragment)@object;
            if (fragment == mCurrentPrimaryItem) return;
            if (mCurrentPrimaryItem != null)
            {
                mCurrentPrimaryItem.SetMenuVisibility(false);
                mCurrentPrimaryItem.SetUserVisibleHint(false);
            }
            if (fragment != null)
            {
                fragment.SetMenuVisibility(true);
                fragment.SetUserVisibleHint(true);
            }
            mCurrentPrimaryItem = fragment;
        }

        public override void FinishUpdate(ViewGroup container)
        {
            if (mCurTransaction != null)
            {
                mCurTransaction.CommitNowAllowingStateLoss();
                mCurTransaction = null;
            }
        }

        public override bool IsViewFromObject(View view, Java.Lang.Object @object)
        {
            var fragment = @object as Fragment;
            return fragment != null && fragment.View == view;
        }
    }

    /// <summary>Pages of fragments, removed (their state kept) when off screen.</summary>
    public abstract class FragmentStatePagerAdapter : PagerAdapter
    {
        private readonly FragmentManager mFragmentManager;
        private FragmentTransaction mCurTransaction;
        /// <summary>
        /// This adapter overrides neither SaveState nor RestoreState, so PagerAdapter's null is
        /// what gets saved and the states kept in mSavedState are lost when the activity is
        /// recreated. The real FragmentStatePagerAdapter saves them, with its fragments, in a
        /// Bundle and restores them.
        /// </summary>
        private readonly List<Fragment.SavedState> mSavedState = new List<Fragment.SavedState>();
        private readonly List<Fragment> mFragments = new List<Fragment>();
        private Fragment mCurrentPrimaryItem;

        protected FragmentStatePagerAdapter(FragmentManager fm)
        {
            mFragmentManager = fm;
        }

        public abstract Fragment GetItem(int position);

        public override void StartUpdate(ViewGroup container)
        {
            if (container.Id == -1 || container.Id == 0) throw new Java.Lang.IllegalStateException("ViewPager with adapter " + this + " requires a view id");
        }

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            if (mFragments.Count > position && mFragments[position] != null) return mFragments[position];
            if (mCurTransaction == null) mCurTransaction = mFragmentManager.BeginTransaction();
            Fragment fragment = GetItem(position);
            if (mSavedState.Count > position && mSavedState[position] != null) fragment.SetInitialSavedState(mSavedState[position]);
            while (mFragments.Count <= position) mFragments.Add(null);
            fragment.SetMenuVisibility(false);
            fragment.SetUserVisibleHint(false);
            mFragments[position] = fragment;
            mCurTransaction.Add(container.Id, fragment);
            return fragment;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            var fragment = (Fragment)@object;
            if (mCurTransaction == null) mCurTransaction = mFragmentManager.BeginTransaction();
            while (mSavedState.Count <= position) mSavedState.Add(null);
            mSavedState[position] = fragment.IsAdded ? mFragmentManager.SaveFragmentInstanceState(fragment) : null;
            if (position < mFragments.Count) mFragments[position] = null;
            mCurTransaction.Remove(fragment);
        }

        public override void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            var fragment = (Fragment)@object;
            if (fragment == mCurrentPrimaryItem) return;
            if (mCurrentPrimaryItem != null)
            {
                mCurrentPrimaryItem.SetMenuVisibility(false);
                mCurrentPrimaryItem.SetUserVisibleHint(false);
            }
            if (fragment != null)
            {
                fragment.SetMenuVisibility(true);
                fragment.SetUserVisibleHint(true);
            }
            mCurrentPrimaryItem = fragment;
        }

        public override void FinishUpdate(ViewGroup container)
        {
            if (mCurTransaction != null)
            {
                mCurTransaction.CommitNowAllowingStateLoss();
                mCurTransaction = null;
            }
        }

        public override bool IsViewFromObject(View view, Java.Lang.Object @object)
        {
            var fragment = @object as Fragment;
            return fragment != null && fragment.View == view;
        }
    }

    public class ActivityCompat : Android.Support.V4.Content.ContextCompat
    {
        public static bool ShouldShowRequestPermissionRationale(Activity activity, string permission)
        {
            return activity.ShouldShowRequestPermissionRationale(permission);
        }

        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
        {
            activity.RequestPermissions(permissions, requestCode);
        }

        public static void InvalidateOptionsMenu(Activity activity)
        {
            activity.InvalidateOptionsMenu();
        }

        public static void FinishAffinity(Activity activity)
        {
            activity.FinishAffinity();
        }
    }

    public class NotificationCompat : Java.Lang.Object
    {
        /// <summary>Builds the notification the app posts.</summary>
        public class Builder : Java.Lang.Object
        {
            private readonly Notification mNotification = new Notification();

            /// <summary>
            /// The context is ignored here, while the real builder keeps it and uses it when
            /// building the notification.
            /// </summary>
            public Builder(Context context)
            {
            }

            public Builder(Context context, string channelId)
            {
                mNotification.ChannelId = channelId;
            }

            public Builder SetSmallIcon(int icon) { mNotification.SmallIcon = icon; return this; }
            public Builder SetContentTitle(string title) { mNotification.ContentTitle = title; return this; }
            public Builder SetContentText(string text) { mNotification.ContentText = text; return this; }
            public Builder SetContentIntent(PendingIntent intent) { mNotification.ContentIntent = intent; return this; }
            public Builder SetAutoCancel(bool autoCancel) { mNotification.AutoCancel = autoCancel; return this; }
            /// <summary>
            /// Every Build call returns the same Notification object, so setters called after Build
            /// also change notifications already built. The real builder creates a new Notification
            /// on each Build.
            /// </summary>
            public Notification Build() { return mNotification; }
        }
    }

    public sealed class NotificationManagerCompat : Java.Lang.Object
    {
        private NotificationManagerCompat()
        {
        }

        /// <summary>
        /// The context is ignored and every call goes to NotificationManager.Instance, whereas the
        /// real class uses the given context's notification service.
        /// </summary>
        public static NotificationManagerCompat From(Context context) { return new NotificationManagerCompat(); }

        public void Notify(int id, Notification notification) { NotificationManager.Instance.Notify(id, notification); }

        public void Notify(string tag, int id, Notification notification) { NotificationManager.Instance.Notify(tag, id, notification); }

        public void Cancel(int id) { NotificationManager.Instance.Cancel(id); }

        public void CancelAll() { NotificationManager.Instance.CancelAll(); }

        /// <summary>
        /// This is always true here. The real method gives false when the user has turned
        /// notifications off for the app.
        /// </summary>
        public bool AreNotificationsEnabled() { return true; }
    }
}
