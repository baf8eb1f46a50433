// Stand-in for the Android host API (Android Support v4: Fragment, FragmentManager, FragmentTransaction): only the members this app calls; fragments run their lifecycle under their activity.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Support.V4.App
{
    using View = Android.Views.View;

    /// <summary>A part of a screen with its own lifecycle, moved along with its activity's.</summary>
    public class Fragment : Java.Lang.Object
    {
        internal const int Initializing = 0;
        internal const int Created = 1;
        internal const int ActivityCreated = 2;
        internal const int Started = 3;
        internal const int ResumedState = 4;

        internal int mState = Initializing;
        internal int mIndex = -1;
        internal int mContainerId;
        internal string mTag;
        internal bool mAdded;
        internal bool mRemoving;
        internal bool mDetached;
        internal bool mHidden;
        internal bool mFromLayout;
        internal bool mInLayout;
        internal bool mIsCreated;
        internal bool mRestored;
        internal int mBackStackNesting;
        internal FragmentActivity mHost;
        internal FragmentManager mFragmentManager;
        internal FragmentManager mChildFragmentManager;
        internal Fragment mParentFragment;
        internal View mView;
        internal ViewGroup mContainer;
        internal Bundle mSavedFragmentState;
        private Bundle mArguments;
        private bool mHasMenu;
        internal bool mMenuVisible = true;
        private Fragment mTarget;

        public Fragment()
        {
        }

        /// <summary>
        /// Both arguments are ignored here; the Xamarin binding passes them to its Java peer base.
        /// </summary>
        protected Fragment(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        // ------------------------------------------------------------ state

        public FragmentActivity Activity { get { return mHost; } }

        public Context Context { get { return mHost; } }

        public Bundle Arguments
        {
            get { return mArguments; }
            set
            {
                if (mIndex >= 0 && mFragmentManager != null && mFragmentManager.IsStateSaved) throw new Java.Lang.IllegalStateException("Fragment already active and state has been saved");
                mArguments = value;
            }
        }

        public FragmentManager FragmentManager { get { return mFragmentManager; } }

        public FragmentManager ChildFragmentManager
        {
            get
            {
                if (mChildFragmentManager == null)
                {
                    mChildFragmentManager = new FragmentManager(null, this);
                    mChildFragmentManager.MoveHostState(mState > ResumedState ? ResumedState : mState);
                }
                return mChildFragmentManager;
            }
        }

        public Fragment ParentFragment { get { return mParentFragment; } }

        public string Tag { get { return mTag; } }

        public int Id { get { return mContainerId; } }

        public View View { get { return mView; } }

        public bool IsAdded { get { return mHost != null && mAdded; } }

        public bool IsDetached { get { return mDetached; } }

        public bool IsRemoving { get { return mRemoving; } }

        public bool IsResumed { get { return mState >= ResumedState; } }

        public bool IsHidden { get { return mHidden; } }

        public bool IsInLayout { get { return mInLayout; } }

        public bool IsVisible
        {
            get { return IsAdded && !mHidden && mView != null && mView.IsAttachedToWindow && mView.Visibility == ViewStates.Visible; }
        }

        public bool IsStateSaved { get { return mFragmentManager != null && mFragmentManager.IsStateSaved; } }

        public bool RetainInstance { get; set; }

        public bool UserVisibleHint { get; set; } = true;

        /// <summary>
        /// Stored only, as is ExitTransition; no transition plays in this stub, unlike the support
        /// library, which runs it when the fragment enters or leaves.
        /// </summary>
        public Java.Lang.Object EnterTransition { get; set; }

        public Java.Lang.Object ExitTransition { get; set; }

        public bool HasOptionsMenu
        {
            get { return mHasMenu; }
            set { SetHasOptionsMenu(value); }
        }

        public void SetHasOptionsMenu(bool hasMenu)
        {
            if (mHasMenu == hasMenu) return;
            mHasMenu = hasMenu;
            if (IsAdded && !mHidden) mHost.InvalidateOptionsMenu();
        }

        public virtual void SetMenuVisibility(bool menuVisible)
        {
            if (mMenuVisible == menuVisible) return;
            mMenuVisible = menuVisible;
            if (mHasMenu && IsAdded && !mHidden) mHost.InvalidateOptionsMenu();
        }

        public virtual void SetUserVisibleHint(bool isVisibleToUser)
        {
            UserVisibleHint = isVisibleToUser;
        }

        public Resources Resources { get { return RequireContext().Resources; } }

        public Context RequireContext()
        {
            if (mHost == null) throw new Java.Lang.IllegalStateException("Fragment " + this + " not attached to a context.");
            return mHost;
        }

        public FragmentActivity RequireActivity()
        {
            if (mHost == null) throw new Java.Lang.IllegalStateException("Fragment " + this + " not attached to an activity.");
            return mHost;
        }

        public string GetString(int resId) { return Resources.GetString(resId); }

        public string GetString(int resId, params Java.Lang.Object[] formatArgs) { return Resources.GetString(resId, formatArgs); }

        public Fragment TargetFragment { get { return mTarget; } }

        public int TargetRequestCode { get; private set; }

        public void SetTargetFragment(Fragment fragment, int requestCode)
        {
            mTarget = fragment;
            TargetRequestCode = requestCode;
        }

        public void SetInitialSavedState(SavedState state)
        {
            if (mIndex >= 0) throw new Java.Lang.IllegalStateException("Fragment already active");
            mSavedFragmentState = state == null ? null : state.State;
        }

        public LayoutInflater LayoutInflater { get { return OnGetLayoutInflater(mSavedFragmentState); } }

        public virtual LayoutInflater OnGetLayoutInflater(Bundle savedInstanceState)
        {
            return LayoutInflater.From(RequireContext());
        }

        // ------------------------------------------------------------ lifecycle

        public virtual void OnAttach(Context context)
        {
            Android.App.Activity activity = context as Android.App.Activity;
            if (activity != null) OnAttach(activity);
        }

        [Obsolete]
        public virtual void OnAttach(Android.App.Activity activity) { }

        public virtual void OnCreate(Bundle savedInstanceState) { }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) { return null; }

        public virtual void OnViewCreated(View view, Bundle savedInstanceState) { }

        public virtual void OnActivityCreated(Bundle savedInstanceState) { }

        public virtual void OnViewStateRestored(Bundle savedInstanceState) { }

        public virtual void OnStart() { }

        public virtual void OnResume() { }

        public virtual void OnPause() { }

        public virtual void OnStop() { }

        public virtual void OnDestroyView() { }

        public virtual void OnDestroy() { }

        public virtual void OnDetach() { }

        public virtual void OnSaveInstanceState(Bundle outState) { }

        public virtual void OnHiddenChanged(bool hidden) { }

        public virtual void OnConfigurationChanged(Configuration newConfig) { }

        public virtual void OnActivityResult(int requestCode, int resultCode, Intent data) { }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults) { }

        public virtual void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater) { }

        public virtual void OnPrepareOptionsMenu(IMenu menu) { }

        public virtual bool OnOptionsItemSelected(IMenuItem item) { return false; }

        public virtual void OnDestroyOptionsMenu() { }

        internal void PerformCreate(Bundle savedInstanceState)
        {
            if (savedInstanceState != null && savedInstanceState.ContainsKey(FragmentManager.StateKey)) ChildFragmentManager.RestoreAllState(savedInstanceState);
            if (mChildFragmentManager != null) mChildFragmentManager.NoteStateNotSaved();
            mState = Created;
            OnCreate(savedInstanceState);
            mIsCreated = true;
            if (mChildFragmentManager != null) mChildFragmentManager.MoveHostState(Created);
        }

        internal View PerformCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            mView = OnCreateView(inflater, container, savedInstanceState);
            return mView;
        }

        internal void PerformActivityCreated(Bundle savedInstanceState)
        {
            mState = ActivityCreated;
            OnActivityCreated(savedInstanceState);
            if (mChildFragmentManager != null) mChildFragmentManager.MoveHostState(ActivityCreated);
        }

        internal void PerformStart()
        {
            if (mChildFragmentManager != null) mChildFragmentManager.NoteStateNotSaved();
            mState = Started;
            OnStart();
            if (mChildFragmentManager != null) mChildFragmentManager.MoveHostState(Started);
        }

        internal void PerformResume()
        {
            mState = ResumedState;
            OnResume();
            if (mChildFragmentManager != null) mChildFragmentManager.MoveHostState(ResumedState);
        }

        internal void PerformPause()
        {
            if (mChildFragmentManager != null) mChildFragmentManager.MoveHostState(Started);
            mState = Started;
            OnPause();
        }

        internal void PerformStop()
        {
            if (mChildFragmentManager != null) mChildFragmentManager.MoveHostState(ActivityCreated);
            mState = ActivityCreated;
            OnStop();
        }

        internal void PerformDestroyView()
        {
            if (mChildFragmentManager != null) mChildFragmentManager.MoveHostState(Created);
            mState = Created;
            OnDestroyView();
        }

        internal void PerformDestroy()
        {
            if (mChildFragmentManager != null) mChildFragmentManager.MoveHostState(Initializing);
            mState = Initializing;
            OnDestroy();
            mIsCreated = false;
        }

        internal void PerformDetach()
        {
            OnDetach();
            mChildFragmentManager = null;
        }

        internal void PerformSaveInstanceState(Bundle outState)
        {
            OnSaveInstanceState(outState);
            if (mChildFragmentManager != null) mChildFragmentManager.SaveAllState(outState);
        }

        internal bool PerformCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            bool show = false;
            if (!mHidden)
            {
                if (mHasMenu && mMenuVisible)
                {
                    show = true;
                    OnCreateOptionsMenu(menu, inflater);
                }
                if (mChildFragmentManager != null) show |= mChildFragmentManager.DispatchCreateOptionsMenu(menu, inflater);
            }
            return show;
        }

        internal void PerformPrepareOptionsMenu(IMenu menu)
        {
            if (mHidden) return;
            if (mHasMenu && mMenuVisible) OnPrepareOptionsMenu(menu);
            if (mChildFragmentManager != null) mChildFragmentManager.DispatchPrepareOptionsMenu(menu);
        }

        internal bool PerformOptionsItemSelected(IMenuItem item)
        {
            if (mHidden) return false;
            if (mHasMenu && mMenuVisible && OnOptionsItemSelected(item)) return true;
            return mChildFragmentManager != null && mChildFragmentManager.DispatchOptionsItemSelected(item);
        }

        // ------------------------------------------------------------ navigation

        public void StartActivity(Intent intent)
        {
            if (mHost == null) throw new Java.Lang.IllegalStateException("Fragment " + this + " not attached to Activity");
            mHost.StartActivity(intent);
        }

        public void StartActivityForResult(Intent intent, int requestCode)
        {
            if (mHost == null) throw new Java.Lang.IllegalStateException("Fragment " + this + " not attached to Activity");
            Android.App.ActivityStack.Start(mHost, intent, requestCode, this);
        }

        /// <summary>Every permission is granted at once on this device.</summary>
        public void RequestPermissions(string[] permissions, int requestCode)
        {
            if (mHost == null) throw new Java.Lang.IllegalStateException("Fragment " + this + " not attached to Activity");
            // No system dialog appears here, unlike Android, which asks the user and can report
            // Denied.
            Permission[] results = permissions.Select(p => Permission.Granted).ToArray();
            UiLoop.Post(() => OnRequestPermissionsResult(requestCode, permissions, results));
        }

        public bool ShouldShowRequestPermissionRationale(string permission)
        {
            // Always false in this stub; Android gives true after the user has denied the
            // permission without choosing never to be asked again.
            return false;
        }

        public override string ToString()
        {
            // Gives the class name with tag and container resource name only; the support
            // library's text also holds an identity hash and the fragment's index.
            return GetType().Name + "{" + (mTag != null ? " " + mTag : string.Empty) + (mContainerId != 0 ? " #" + Android.App.AndroidHost.ResourceName(mContainerId) : string.Empty) + "}";
        }

        /// <summary>A fragment's saved state, to hand to a new instance.</summary>
        public class SavedState : Java.Lang.Object, IParcelable
        {
            internal SavedState(Bundle state)
            {
                State = state;
            }

            internal Bundle State { get; private set; }
        }
    }

    /// <summary>The fragments of an activity (or of a parent fragment) and their transactions.</summary>
    public class FragmentManager : Java.Lang.Object
    {
        public const int PopBackStackInclusive = 1;

        /// <summary>The key of the saved fragments in an activity's (or parent fragment's) saved state.</summary>
        internal const string StateKey = "android:support:fragments";

        private readonly FragmentActivity mActivityHost;
        private readonly Fragment mParent;
        private readonly List<Fragment> mAdded = new List<Fragment>();
        private readonly List<Fragment> mActive = new List<Fragment>();
        private readonly List<BackStackRecord> mBackStack = new List<BackStackRecord>();
        private readonly List<BackStackRecord> mPending = new List<BackStackRecord>();
        private readonly List<KeyValuePair<FragmentLifecycleCallbacks, bool>> mCallbacks = new List<KeyValuePair<FragmentLifecycleCallbacks, bool>>();
        private int mHostState = Fragment.Initializing;
        private bool mExecPosted;
        private bool mExecuting;
        private int mNextBackStackId;

        internal FragmentManager(FragmentActivity activity, Fragment parent)
        {
            mActivityHost = activity;
            mParent = parent;
        }

        private FragmentActivity Host { get { return mActivityHost ?? (mParent == null ? null : mParent.mHost); } }

        public bool IsStateSaved { get; private set; }

        public bool IsDestroyed { get; private set; }

        /// <summary>The added fragments, in the order they were added.</summary>
        public IList<Fragment> Fragments { get { return mAdded.ToList(); } }

        public int BackStackEntryCount { get { return mBackStack.Count; } }

        public IBackStackEntry GetBackStackEntryAt(int index) { return mBackStack[index]; }

        public FragmentTransaction BeginTransaction()
        {
            return new BackStackRecord(this);
        }

        public Fragment FindFragmentByTag(string tag)
        {
            if (tag == null) return null;
            for (int i = mAdded.Count - 1; i >= 0; i--)
            {
                if (mAdded[i].mTag == tag) return mAdded[i];
            }
            return mActive.LastOrDefault(f => f.mTag == tag);
        }

        public Fragment FindFragmentById(int id)
        {
            for (int i = mAdded.Count - 1; i >= 0; i--)
            {
                if (mAdded[i].mContainerId == id) return mAdded[i];
            }
            return mActive.LastOrDefault(f => f.mContainerId == id);
        }

        public void PutFragment(Bundle bundle, string key, Fragment fragment)
        {
            if (fragment.mIndex < 0) throw new Java.Lang.IllegalStateException("Fragment " + fragment + " is not currently in the FragmentManager");
            bundle.PutInt(key, fragment.mIndex);
        }

        public Fragment GetFragment(Bundle bundle, string key)
        {
            int index = bundle.GetInt(key, -1);
            if (index == -1) return null;
            Fragment fragment = mActive.FirstOrDefault(f => f.mIndex == index);
            if (fragment == null) throw new Java.Lang.IllegalStateException("Fragment no longer exists for key " + key + ": index " + index);
            return fragment;
        }

        public Fragment.SavedState SaveFragmentInstanceState(Fragment fragment)
        {
            if (fragment.mIndex < 0 || !mActive.Contains(fragment)) throw new Java.Lang.IllegalStateException("Fragment " + fragment + " is not currently in the FragmentManager");
            if (fragment.mState <= Fragment.Initializing) return null;
            var state = new Bundle();
            fragment.PerformSaveInstanceState(state);
            Dispatch(c => c.OnFragmentSaveInstanceState(this, fragment, state), fragment);
            return state.IsEmpty ? null : new Fragment.SavedState(state);
        }

        public void RegisterFragmentLifecycleCallbacks(FragmentLifecycleCallbacks cb, bool recursive)
        {
            mCallbacks.Add(new KeyValuePair<FragmentLifecycleCallbacks, bool>(cb, recursive));
        }

        public void UnregisterFragmentLifecycleCallbacks(FragmentLifecycleCallbacks cb)
        {
            mCallbacks.RemoveAll(c => c.Key == cb);
        }

        public event EventHandler BackStackChanged;

        // ------------------------------------------------------------ transactions

        internal int Enqueue(BackStackRecord record, bool allowStateLoss)
        {
            if (!allowStateLoss && IsStateSaved) throw new Java.Lang.IllegalStateException("Can not perform this action after onSaveInstanceState");
            // Throws even when allowStateLoss is true; the support library drops the transaction
            // without an exception when state loss is allowed.
            if (IsDestroyed) throw new Java.Lang.IllegalStateException("Activity has been destroyed");
            int id = -1;
            // Back-stack ids only grow here and are never handed out again, unlike the support
            // library, which reuses the indices of popped entries.
            if (record.AddToBackStackRequested) id = mNextBackStackId++;
            record.Index = id;
            mPending.Add(record);
            ScheduleCommit();
            return id;
        }

        internal void ExecuteNow(BackStackRecord record)
        {
            ExecutePendingTransactions();
            Run(record);
        }

        private void ScheduleCommit()
        {
            if (mExecPosted) return;
            mExecPosted = true;
            UiLoop.Post(() =>
            {
                mExecPosted = false;
                ExecutePendingTransactions();
            });
        }

        public bool ExecutePendingTransactions()
        {
            if (mExecuting) throw new Java.Lang.IllegalStateException("FragmentManager is already executing transactions");
            bool did = false;
            while (mPending.Count > 0)
            {
                BackStackRecord record = mPending[0];
                mPending.RemoveAt(0);
                Run(record);
                did = true;
            }
            return did;
        }

        private void Run(BackStackRecord record)
        {
            mExecuting = true;
            try
            {
                if (record.AddToBackStackRequested)
                {
                    foreach (var op in record.Ops)
                    {
                        if (op.Fragment != null) op.Fragment.mBackStackNesting++;
                    }
                }
                record.Apply();
                if (record.AddToBackStackRequested)
                {
                    mBackStack.Add(record);
                    RaiseBackStackChanged();
                }
            }
            finally
            {
                mExecuting = false;
            }
        }

        private void RaiseBackStackChanged()
        {
            EventHandler handler = BackStackChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        public void PopBackStack()
        {
            UiLoop.Post(() => PopBackStackImmediate());
        }

        public void PopBackStack(string name, int flags)
        {
            UiLoop.Post(() => PopBackStackState(name, -1, flags));
        }

        public void PopBackStack(int id, int flags)
        {
            if (id < 0) throw new Java.Lang.IllegalArgumentException("Bad id: " + id);
            UiLoop.Post(() => PopBackStackState(null, id, flags));
        }

        public bool PopBackStackImmediate()
        {
            if (IsStateSaved) throw new Java.Lang.IllegalStateException("Can not perform this action after onSaveInstanceState");
            ExecutePendingTransactions();
            // Child fragment managers pop first.
            foreach (Fragment fragment in mAdded.ToList())
            {
                if (fragment.mChildFragmentManager != null && fragment.mChildFragmentManager.BackStackEntryCount > 0 && fragment.mChildFragmentManager.PopBackStackImmediate()) return true;
            }
            return PopBackStackState(null, -1, 0);
        }

        public bool PopBackStackImmediate(string name, int flags)
        {
            // No saved-state check here, unlike the parameterless PopBackStackImmediate and the
            // support library, which throw IllegalStateException after OnSaveInstanceState.
            ExecutePendingTransactions();
            return PopBackStackState(name, -1, flags);
        }

        private bool PopBackStackState(string name, int id, int flags)
        {
            if (mBackStack.Count == 0) return false;
            int index;
            if (name == null && id < 0)
            {
                // With no name and no id only the top entry is popped, whatever the flags; the
                // support library pops the whole stack when PopBackStackInclusive is given.
                index = mBackStack.Count - 1;
            }
            else
            {
                index = mBackStack.Count - 1;
                while (index >= 0 && !((name != null && mBackStack[index].Name == name) || (id >= 0 && mBackStack[index].Index == id))) index--;
                if (index < 0) return false;
                // Inclusive pops only down to the nearest match here; the support library also
                // pops each further entry directly below with the same name or id. Example: a
                // stack A, B, B popped by name B with PopBackStackInclusive leaves A, B here but
                // only A in the library.
                if ((flags & PopBackStackInclusive) == 0) index++;
            }
            if (index >= mBackStack.Count) return false;
            var popped = mBackStack.Skip(index).Reverse().ToList();
            mBackStack.RemoveRange(index, mBackStack.Count - index);
            mExecuting = true;
            try
            {
                foreach (BackStackRecord record in popped) record.Reverse();
            }
            finally
            {
                mExecuting = false;
            }
            RaiseBackStackChanged();
            return true;
        }

        // ------------------------------------------------------------ fragment states

        internal void MakeActive(Fragment fragment)
        {
            if (fragment.mIndex >= 0 && mActive.Contains(fragment)) return;
            fragment.mIndex = mActive.Count == 0 ? 0 : mActive.Max(f => f.mIndex) + 1;
            mActive.Add(fragment);
        }

        internal void AddFragment(Fragment fragment, bool moveToState)
        {
            MakeActive(fragment);
            if (fragment.mDetached) return;
            if (mAdded.Contains(fragment)) throw new Java.Lang.IllegalStateException("Fragment already added: " + fragment);
            mAdded.Add(fragment);
            fragment.mAdded = true;
            fragment.mRemoving = false;
            if (fragment.HasOptionsMenu && fragment.mMenuVisible) InvalidateMenu();
            if (moveToState) MoveToState(fragment, mHostState);
        }

        internal void RemoveFragment(Fragment fragment)
        {
            bool inactive = fragment.mBackStackNesting <= 0;
            if (!fragment.mDetached || inactive)
            {
                mAdded.Remove(fragment);
                if (fragment.HasOptionsMenu && fragment.mMenuVisible) InvalidateMenu();
                fragment.mAdded = false;
                fragment.mRemoving = true;
                MoveToState(fragment, inactive ? Fragment.Initializing : Fragment.Created);
            }
        }

        internal void HideFragment(Fragment fragment, bool hidden)
        {
            if (fragment.mHidden == hidden) return;
            fragment.mHidden = hidden;
            if (fragment.mView != null) fragment.mView.Visibility = hidden ? ViewStates.Gone : ViewStates.Visible;
            if (fragment.mAdded && fragment.HasOptionsMenu && fragment.mMenuVisible) InvalidateMenu();
            fragment.OnHiddenChanged(hidden);
        }

        internal void DetachFragment(Fragment fragment)
        {
            if (fragment.mDetached) return;
            fragment.mDetached = true;
            if (fragment.mAdded)
            {
                mAdded.Remove(fragment);
                if (fragment.HasOptionsMenu && fragment.mMenuVisible) InvalidateMenu();
                fragment.mAdded = false;
                MoveToState(fragment, Fragment.Created);
            }
        }

        internal void AttachFragment(Fragment fragment)
        {
            if (!fragment.mDetached) return;
            fragment.mDetached = false;
            if (!fragment.mAdded)
            {
                mAdded.Add(fragment);
                fragment.mAdded = true;
                if (fragment.HasOptionsMenu && fragment.mMenuVisible) InvalidateMenu();
                MoveToState(fragment, mHostState);
            }
        }

        private void InvalidateMenu()
        {
            FragmentActivity host = Host;
            if (host != null) host.InvalidateOptionsMenu();
        }

        /// <summary>A &lt;fragment&gt; of a layout: created and its view put into the frame at once.</summary>
        internal void AddFromLayout(Fragment fragment, ViewGroup frame, string tag)
        {
            fragment.mFromLayout = true;
            fragment.mInLayout = true;
            fragment.mContainerId = frame.Id;
            fragment.mTag = tag;
            fragment.mContainer = frame;
            AddFragment(fragment, false);
            MoveToState(fragment, Math.Max(mHostState, Fragment.Created));
            if (fragment.mView == null) CreateLayoutView(fragment);
        }

        private void CreateLayoutView(Fragment fragment)
        {
            if (fragment.mView != null || fragment.mState < Fragment.Created) return;
            View view = fragment.PerformCreateView(fragment.OnGetLayoutInflater(fragment.mSavedFragmentState), fragment.mContainer, fragment.mSavedFragmentState);
            if (view != null)
            {
                if (fragment.mContainer != null) fragment.mContainer.AddView(view);
                if (fragment.mHidden) view.Visibility = ViewStates.Gone;
                fragment.OnViewCreated(view, fragment.mSavedFragmentState);
                Dispatch(c => c.OnFragmentViewCreated(this, fragment, view, fragment.mSavedFragmentState), fragment);
            }
        }

        internal void MoveHostState(int state)
        {
            mHostState = state;
            foreach (Fragment fragment in mActive.ToList())
            {
                MoveToState(fragment, fragment.mAdded && !fragment.mDetached ? state : Math.Min(state, fragment.mState));
            }
            if (state == Fragment.Initializing && mActivityHost != null)
            {
                IsDestroyed = true;
            }
        }

        internal void MoveToState(Fragment f, int newState)
        {
            if ((!f.mAdded || f.mDetached) && newState > Fragment.Created) newState = Fragment.Created;
            if (f.mRemoving && newState > f.mState) newState = f.mState;
            while (f.mState < newState)
            {
                switch (f.mState)
                {
                    case Fragment.Initializing:
                        FragmentActivity host = Host;
                        if (host == null) return;
                        f.mHost = host;
                        f.mParentFragment = mParent;
                        f.mFragmentManager = this;
                        Dispatch(c => c.OnFragmentPreAttached(this, f, host), f);
                        f.OnAttach((Context)host);
                        Dispatch(c => c.OnFragmentAttached(this, f, host), f);
                        if (mParent == null) host.OnAttachFragment(f);
                        if (!f.mIsCreated)
                        {
                            Bundle state = f.mSavedFragmentState;
                            f.PerformCreate(state);
                            Dispatch(c => c.OnFragmentCreated(this, f, state), f);
                        }
                        else
                        {
                            f.mState = Fragment.Created;
                        }
                        if (f.mFromLayout) CreateLayoutView(f);
                        break;
                    case Fragment.Created:
                        if (!f.mFromLayout)
                        {
                            ViewGroup container = null;
                            if (f.mContainerId != 0)
                            {
                                container = FindContainer(f.mContainerId);
                                if (container == null && !f.mRestored) throw new Java.Lang.IllegalArgumentException("No view found for id 0x" + f.mContainerId.ToString("x") + " (" + Android.App.AndroidHost.ResourceName(f.mContainerId) + ") for fragment " + f);
                            }
                            f.mContainer = container;
                            Bundle state = f.mSavedFragmentState;
                            View view = f.PerformCreateView(f.OnGetLayoutInflater(state), container, state);
                            if (view != null)
                            {
                                if (container != null)
                                {
                                    if (view.Parent is ViewGroup) ((ViewGroup)view.Parent).RemoveView(view);
                                    container.AddView(view);
                                }
                                if (f.mHidden) view.Visibility = ViewStates.Gone;
                                f.OnViewCreated(view, state);
                                Dispatch(c => c.OnFragmentViewCreated(this, f, view, state), f);
                            }
                        }
                        Bundle created = f.mSavedFragmentState;
                        f.PerformActivityCreated(created);
                        Dispatch(c => c.OnFragmentActivityCreated(this, f, created), f);
                        // No saved view hierarchy state is put back into the view before this
                        // call, unlike the support library; SaveAllState likewise keeps only the
                        // fragment's own bundle.
                        if (f.mView != null) f.OnViewStateRestored(created);
                        f.mSavedFragmentState = null;
                        break;
                    case Fragment.ActivityCreated:
                        f.PerformStart();
                        Dispatch(c => c.OnFragmentStarted(this, f), f);
                        break;
                    case Fragment.Started:
                        f.PerformResume();
                        Dispatch(c => c.OnFragmentResumed(this, f), f);
                        break;
                    default:
                        return;
                }
            }
            while (f.mState > newState)
            {
                switch (f.mState)
                {
                    case Fragment.ResumedState:
                        f.PerformPause();
                        Dispatch(c => c.OnFragmentPaused(this, f), f);
                        break;
                    case Fragment.Started:
                        f.PerformStop();
                        Dispatch(c => c.OnFragmentStopped(this, f), f);
                        break;
                    case Fragment.ActivityCreated:
                        f.PerformDestroyView();
                        if (f.mView != null && f.mContainer != null && f.mView.Parent == f.mContainer) f.mContainer.RemoveView(f.mView);
                        else if (f.mView != null && f.mView.Parent is ViewGroup && !f.mFromLayout) ((ViewGroup)f.mView.Parent).RemoveView(f.mView);
                        f.mView = null;
                        f.mContainer = null;
                        f.mInLayout = false;
                        Dispatch(c => c.OnFragmentViewDestroyed(this, f), f);
                        break;
                    case Fragment.Created:
                        if (!f.RetainInstance || f.mRemoving)
                        {
                            f.PerformDestroy();
                            Dispatch(c => c.OnFragmentDestroyed(this, f), f);
                        }
                        else
                        {
                            f.mState = Fragment.Initializing;
                        }
                        f.PerformDetach();
                        Dispatch(c => c.OnFragmentDetached(this, f), f);
                        if (f.mRemoving || !f.RetainInstance)
                        {
                            if (!f.mAdded)
                            {
                                mActive.Remove(f);
                                f.mIndex = -1;
                            }
                        }
                        f.mHost = null;
                        f.mParentFragment = null;
                        f.mFragmentManager = null;
                        break;
                    default:
                        return;
                }
            }
        }

        private ViewGroup FindContainer(int id)
        {
            View found = null;
            if (mParent != null)
            {
                if (mParent.mView != null) found = mParent.mView.FindViewById(id);
            }
            else if (mActivityHost != null)
            {
                found = mActivityHost.FindViewById(id);
            }
            return found as ViewGroup;
        }

        private void Dispatch(Action<FragmentLifecycleCallbacks> call, Fragment fragment)
        {
            foreach (var callback in mCallbacks.ToList()) call(callback.Key);
            for (Fragment parent = mParent; parent != null; parent = parent.mParentFragment)
            {
                FragmentManager manager = parent.mFragmentManager;
                if (manager == null) break;
                foreach (var callback in manager.mCallbacks.Where(c => c.Value).ToList()) call(callback.Key);
            }
        }

        internal void NoteStateNotSaved()
        {
            IsStateSaved = false;
            foreach (Fragment fragment in mAdded.ToList())
            {
                if (fragment.mChildFragmentManager != null) fragment.mChildFragmentManager.NoteStateNotSaved();
            }
        }

        internal void SaveAllState(Bundle outState)
        {
            ExecutePendingTransactions();
            IsStateSaved = true;
            var saved = new List<IParcelable>();
            foreach (Fragment fragment in mActive.ToList())
            {
                if (fragment.mState <= Fragment.Initializing) continue;
                var state = new Bundle();
                fragment.PerformSaveInstanceState(state);
                Dispatch(c => c.OnFragmentSaveInstanceState(this, fragment, state), fragment);
                saved.Add(new FragmentState { Type = fragment.GetType(), Index = fragment.mIndex, Tag = fragment.mTag, ContainerId = fragment.mContainerId, Hidden = fragment.mHidden, Detached = fragment.mDetached, FromLayout = fragment.mFromLayout, Arguments = fragment.Arguments, AddedAt = mAdded.IndexOf(fragment), State = state });
            }
            outState.PutParcelableArray(StateKey, saved.ToArray());
        }

        /// <summary>
        /// Puts new instances of the saved fragments in place (no back stack), each with its arguments
        /// and saved state; fragments of layouts come back with the layout.
        /// </summary>
        internal void RestoreAllState(Bundle savedState)
        {
            IParcelable[] saved = savedState.GetParcelableArray(StateKey);
            if (saved == null) return;
            // A fresh instance is made even for a fragment with RetainInstance set, where the
            // support library hands the retained object back; the library also rebuilds the back
            // stack.
            foreach (FragmentState state in saved.OfType<FragmentState>().Where(s => !s.FromLayout).OrderBy(s => s.AddedAt < 0 ? int.MaxValue : s.AddedAt))
            {
                if (state.Type.GetConstructor(Type.EmptyTypes) == null) throw new Java.Lang.RuntimeException("Unable to instantiate fragment " + state.Type.FullName + ": make sure class name exists, is public, and has an empty constructor that is public");
                var fragment = (Fragment)Activator.CreateInstance(state.Type);
                fragment.Arguments = state.Arguments;
                fragment.mIndex = state.Index;
                fragment.mTag = state.Tag;
                fragment.mContainerId = state.ContainerId;
                fragment.mHidden = state.Hidden;
                fragment.mDetached = state.Detached;
                fragment.mSavedFragmentState = state.State;
                fragment.mRestored = true;
                mActive.Add(fragment);
                if (state.AddedAt < 0) continue;
                mAdded.Add(fragment);
                fragment.mAdded = true;
            }
        }

        /// <summary>A fragment as saved with its host's state.</summary>
        private sealed class FragmentState : Java.Lang.Object, IParcelable
        {
            public Type Type;
            public int Index;
            public string Tag;
            public int ContainerId;
            public bool Hidden;
            public bool Detached;
            public bool FromLayout;
            public Bundle Arguments;
            public int AddedAt;
            public Bundle State;
        }

        internal bool DispatchCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            bool show = false;
            foreach (Fragment fragment in mAdded.ToList()) show |= fragment.PerformCreateOptionsMenu(menu, inflater);
            return show;
        }

        internal void DispatchPrepareOptionsMenu(IMenu menu)
        {
            foreach (Fragment fragment in mAdded.ToList()) fragment.PerformPrepareOptionsMenu(menu);
        }

        internal bool DispatchOptionsItemSelected(IMenuItem item)
        {
            foreach (Fragment fragment in mAdded.ToList())
            {
                if (fragment.PerformOptionsItemSelected(item)) return true;
            }
            return false;
        }

        internal void Collect(List<Fragment> result)
        {
            foreach (Fragment fragment in mAdded.ToList())
            {
                result.Add(fragment);
                if (fragment.mChildFragmentManager != null) fragment.mChildFragmentManager.Collect(result);
            }
        }

        internal Fragment FindByIndex(int index)
        {
            return mActive.FirstOrDefault(f => f.mIndex == index);
        }

        public interface IBackStackEntry : IJavaObject
        {
            int Id { get; }
            string Name { get; }
        }

        public abstract class FragmentLifecycleCallbacks : Java.Lang.Object
        {
            public virtual void OnFragmentPreAttached(FragmentManager fm, Fragment f, Context context) { }
            public virtual void OnFragmentAttached(FragmentManager fm, Fragment f, Context context) { }
            public virtual void OnFragmentCreated(FragmentManager fm, Fragment f, Bundle savedInstanceState) { }
            public virtual void OnFragmentActivityCreated(FragmentManager fm, Fragment f, Bundle savedInstanceState) { }
            public virtual void OnFragmentViewCreated(FragmentManager fm, Fragment f, View v, Bundle savedInstanceState) { }
            public virtual void OnFragmentStarted(FragmentManager fm, Fragment f) { }
            public virtual void OnFragmentResumed(FragmentManager fm, Fragment f) { }
            public virtual void OnFragmentPaused(FragmentManager fm, Fragment f) { }
            public virtual void OnFragmentStopped(FragmentManager fm, Fragment f) { }
            public virtual void OnFragmentSaveInstanceState(FragmentManager fm, Fragment f, Bundle outState) { }
            public virtual void OnFragmentViewDestroyed(FragmentManager fm, Fragment f) { }
            public virtual void OnFragmentDestroyed(FragmentManager fm, Fragment f) { }
            public virtual void OnFragmentDetached(FragmentManager fm, Fragment f) { }
        }
    }

    public abstract class FragmentTransaction : Java.Lang.Object
    {
        public abstract FragmentTransaction Add(Fragment fragment, string tag);
        public abstract FragmentTransaction Add(int containerViewId, Fragment fragment);
        public abstract FragmentTransaction Add(int containerViewId, Fragment fragment, string tag);
        public abstract FragmentTransaction Replace(int containerViewId, Fragment fragment);
        public abstract FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag);
        public abstract FragmentTransaction Remove(Fragment fragment);
        public abstract FragmentTransaction Hide(Fragment fragment);
        public abstract FragmentTransaction Show(Fragment fragment);
        public abstract FragmentTransaction Detach(Fragment fragment);
        public abstract FragmentTransaction Attach(Fragment fragment);
        public abstract FragmentTransaction AddToBackStack(string name);
        public abstract FragmentTransaction SetTransition(int transit);
        public abstract FragmentTransaction SetCustomAnimations(int enter, int exit);
        public abstract int Commit();
        public abstract int CommitAllowingStateLoss();
        public abstract void CommitNow();
        public abstract void CommitNowAllowingStateLoss();
        public abstract bool IsEmpty { get; }
    }

    internal sealed class BackStackRecord : FragmentTransaction, FragmentManager.IBackStackEntry
    {
        internal enum Command
        {
            Add,
            Replace,
            Remove,
            Hide,
            Show,
            Detach,
            Attach,
        }

        internal sealed class Op
        {
            public Command Command;
            public Fragment Fragment;
            public readonly List<Fragment> Removed = new List<Fragment>();
        }

        private readonly FragmentManager mManager;
        private bool mCommitted;
        internal readonly List<Op> Ops = new List<Op>();

        internal BackStackRecord(FragmentManager manager)
        {
            mManager = manager;
            Index = -1;
        }

        internal bool AddToBackStackRequested { get; private set; }

        internal int Index { get; set; }

        public int Id { get { return Index; } }

        public string Name { get; private set; }

        public override bool IsEmpty { get { return Ops.Count == 0; } }

        private FragmentTransaction AddOp(Command command, Fragment fragment)
        {
            Ops.Add(new Op { Command = command, Fragment = fragment });
            return this;
        }

        private FragmentTransaction DoAdd(int containerViewId, Fragment fragment, string tag, Command command)
        {
            if (fragment == null) throw new Java.Lang.IllegalArgumentException("Fragment must not be null");
            if (tag != null)
            {
                if (fragment.mTag != null && fragment.mTag != tag) throw new Java.Lang.IllegalStateException("Can't change tag of fragment " + fragment + ": was " + fragment.mTag + " now " + tag);
                fragment.mTag = tag;
            }
            if (containerViewId != 0)
            {
                if (fragment.mContainerId != 0 && fragment.mContainerId != containerViewId) throw new Java.Lang.IllegalStateException("Can't change container ID of fragment " + fragment);
                fragment.mContainerId = containerViewId;
            }
            return AddOp(command, fragment);
        }

        public override FragmentTransaction Add(Fragment fragment, string tag) { return DoAdd(0, fragment, tag, Command.Add); }
        public override FragmentTransaction Add(int containerViewId, Fragment fragment) { return DoAdd(containerViewId, fragment, null, Command.Add); }
        public override FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) { return DoAdd(containerViewId, fragment, tag, Command.Add); }

        public override FragmentTransaction Replace(int containerViewId, Fragment fragment) { return Replace(containerViewId, fragment, null); }

        public override FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag)
        {
            if (containerViewId == 0) throw new Java.Lang.IllegalArgumentException("Must use non-zero containerViewId");
            return DoAdd(containerViewId, fragment, tag, Command.Replace);
        }

        public override FragmentTransaction Remove(Fragment fragment) { return AddOp(Command.Remove, fragment); }
        public override FragmentTransaction Hide(Fragment fragment) { return AddOp(Command.Hide, fragment); }
        public override FragmentTransaction Show(Fragment fragment) { return AddOp(Command.Show, fragment); }
        public override FragmentTransaction Detach(Fragment fragment) { return AddOp(Command.Detach, fragment); }
        public override FragmentTransaction Attach(Fragment fragment) { return AddOp(Command.Attach, fragment); }

        public override FragmentTransaction AddToBackStack(string name)
        {
            AddToBackStackRequested = true;
            Name = name;
            return this;
        }

        /// <summary>
        /// Ignored here, as is SetCustomAnimations: no animations or transitions play in this stub,
        /// unlike the support library.
        /// </summary>
        public override FragmentTransaction SetTransition(int transit) { return this; }

        public override FragmentTransaction SetCustomAnimations(int enter, int exit) { return this; }

        public override int Commit() { return CommitInternal(false); }

        public override int CommitAllowingStateLoss() { return CommitInternal(true); }

        private int CommitInternal(bool allowStateLoss)
        {
            if (mCommitted) throw new Java.Lang.IllegalStateException("commit already called");
            mCommitted = true;
            return mManager.Enqueue(this, allowStateLoss);
        }

        public override void CommitNow()
        {
            if (AddToBackStackRequested) throw new Java.Lang.IllegalStateException("This transaction is already being added to the back stack");
            if (mManager.IsStateSaved) throw new Java.Lang.IllegalStateException("Can not perform this action after onSaveInstanceState");
            mCommitted = true;
            mManager.ExecuteNow(this);
        }

        public override void CommitNowAllowingStateLoss()
        {
            mCommitted = true;
            mManager.ExecuteNow(this);
        }

        internal void Apply()
        {
            foreach (Op op in Ops)
            {
                Fragment f = op.Fragment;
                switch (op.Command)
                {
                    case Command.Add:
                        mManager.AddFragment(f, true);
                        break;
                    case Command.Replace:
                        foreach (Fragment old in mManager.Fragments.Where(o => o.mContainerId == f.mContainerId && o != f).ToList())
                        {
                            op.Removed.Add(old);
                            if (AddToBackStackRequested) old.mBackStackNesting++;
                            mManager.RemoveFragment(old);
                        }
                        if (!f.mAdded) mManager.AddFragment(f, true);
                        break;
                    case Command.Remove:
                        mManager.RemoveFragment(f);
                        break;
                    case Command.Hide:
                        mManager.HideFragment(f, true);
                        break;
                    case Command.Show:
                        mManager.HideFragment(f, false);
                        break;
                    case Command.Detach:
                        mManager.DetachFragment(f);
                        break;
                    case Command.Attach:
                        mManager.AttachFragment(f);
                        break;
                }
            }
        }

        /// <summary>Undoes the transaction (a back-stack pop).</summary>
        internal void Reverse()
        {
            for (int i = Ops.Count - 1; i >= 0; i--)
            {
                Op op = Ops[i];
                Fragment f = op.Fragment;
                if (f != null) f.mBackStackNesting--;
                foreach (Fragment removed in op.Removed) removed.mBackStackNesting--;
                switch (op.Command)
                {
                    case Command.Add:
                        mManager.RemoveFragment(f);
                        break;
                    case Command.Replace:
                        mManager.RemoveFragment(f);
                        foreach (Fragment removed in op.Removed) mManager.AddFragment(removed, true);
                        break;
                    case Command.Remove:
                        mManager.AddFragment(f, true);
                        break;
                    case Command.Hide:
                        mManager.HideFragment(f, false);
                        break;
                    case Command.Show:
                        mManager.HideFragment(f, true);
                        break;
                    case Command.Detach:
                        mManager.AttachFragment(f);
                        break;
                    case Command.Attach:
                        mManager.DetachFragment(f);
                        break;
                }
            }
        }
    }
}
