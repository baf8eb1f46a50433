// Stand-in for the Android host API (Mono.Android, Android.App): only the members this app calls; activities run their lifecycle on the host's UI thread.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Views
{
    public class ContextThemeWrapper : ContextWrapper
    {
        private string mThemeName;

        public ContextThemeWrapper() : base(null)
        {
        }

        public ContextThemeWrapper(Context @base, int themeResId) : base(@base)
        {
            SetTheme(themeResId);
        }

        protected ContextThemeWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        internal override string ThemeName { get { return mThemeName ?? (BaseContext != null ? BaseContext.ThemeName : base.ThemeName); } }

        public virtual void SetTheme(int resid)
        {
            string kind;
            string name = AppResources.GetName(resid, out kind);
            if (kind == "style") mThemeName = name;
        }

        internal void SetThemeName(string name)
        {
            mThemeName = name;
        }
    }
}

namespace Android.App
{
    public enum Result
    {
        Canceled = 0,
        Ok = -1,
        FirstUser = 1,
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ActivityAttribute : Attribute
    {
        public ConfigChanges ConfigurationChanges { get; set; }
        public string Icon { get; set; }
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Name { get; set; }
        public bool NoHistory { get; set; }
        public string ParentActivity { get; set; }
        public string Permission { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; } = ScreenOrientation.Unspecified;
        public string Theme { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
        public bool Exported { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ApplicationAttribute : Attribute
    {
        public string Icon { get; set; }
        public string Label { get; set; }
        public string Name { get; set; }
        public string Theme { get; set; }
        public bool Debuggable { get; set; }
        public bool AllowBackup { get; set; }
        public bool LargeHeap { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ServiceAttribute : Attribute
    {
        public string Name { get; set; }
        public bool Exported { get; set; }
        public string Permission { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions ?? new string[0];
        }

        public string[] Actions { get; private set; }
        public string[] Categories { get; set; }
        public string DataHost { get; set; }
        public string DataScheme { get; set; }
        public string DataPath { get; set; }
        public string DataMimeType { get; set; }
        public string Label { get; set; }
        public int Priority { get; set; }
    }

    /// <summary>Named by a "using static" in the UI code; the app uses the support action bar.</summary>
    public abstract class ActionBar : Java.Lang.Object
    {
    }

    /// <summary>The app process: its subclass is created by the host, which then calls OnCreate.</summary>
    public class Application : ContextWrapper
    {
        private readonly List<IActivityLifecycleCallbacks> mCallbacks = new List<IActivityLifecycleCallbacks>();

        public Application() : base(null)
        {
        }

        protected Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override Context ApplicationContext { get { return this; } }

        public virtual void OnCreate() { }

        public virtual void OnTerminate() { }

        public virtual void OnConfigurationChanged(Configuration newConfig) { }

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback)
        {
            lock (mCallbacks) mCallbacks.Add(callback);
        }

        public void UnregisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback)
        {
            lock (mCallbacks) mCallbacks.Remove(callback);
        }

        internal void Dispatch(Action<IActivityLifecycleCallbacks> call)
        {
            IActivityLifecycleCallbacks[] callbacks;
            lock (mCallbacks) callbacks = mCallbacks.ToArray();
            foreach (IActivityLifecycleCallbacks callback in callbacks) call(callback);
        }

        public interface IActivityLifecycleCallbacks : IJavaObject
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);
            void OnActivityDestroyed(Activity activity);
            void OnActivityPaused(Activity activity);
            void OnActivityResumed(Activity activity);
            void OnActivitySaveInstanceState(Activity activity, Bundle outState);
            void OnActivityStarted(Activity activity);
            void OnActivityStopped(Activity activity);
        }
    }

    /// <summary>A screen. The host's activity stack creates it and runs its lifecycle.</summary>
    public class Activity : ContextThemeWrapper, LayoutInflater.IFactory
    {
        internal enum State
        {
            Initialized,
            Created,
            Started,
            Resumed,
            Paused,
            Stopped,
            Destroyed,
        }

        private Window mWindow;
        private MenuImpl mMenu;
        private bool mMenuPosted;
        private ScreenOrientation mRequestedOrientation = ScreenOrientation.Unspecified;

        public Activity()
        {
        }

        protected Activity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        internal State LifecycleState { get; set; }

        internal Result ResultCode { get; private set; }

        internal Intent ResultData { get; private set; }

        internal string Label { get; set; }

        /// <summary>The menu built by OnCreateOptionsMenu, once built.</summary>
        internal IMenu OptionsMenu { get { return mMenu; } }

        internal void Attach(Application application, Intent intent)
        {
            Application = application;
            Intent = intent;
            AttachBase(application);
            ActivityAttribute attribute = (ActivityAttribute)Attribute.GetCustomAttribute(GetType(), typeof(ActivityAttribute), false);
            if (attribute != null)
            {
                string kind, name;
                bool framework;
                if (attribute.Theme != null && AppResources.TryParseReference(attribute.Theme, out kind, out name, out framework) && !framework) SetThemeName(name);
                mRequestedOrientation = attribute.ScreenOrientation;
                Label = attribute.Label == null ? null : AppResources.ResolveString(attribute.Label);
            }
            mWindow = new Window(this);
            if (attribute != null) mWindow.SetSoftInputMode(attribute.WindowSoftInputMode);
            ApplyOrientation();
        }

        public Application Application { get; private set; }

        public Intent Intent { get; set; }

        public bool IsFinishing { get; internal set; }

        public bool IsDestroyed { get { return LifecycleState == State.Destroyed; } }

        /// <summary>True while the activity is destroyed to be created anew for a configuration change.</summary>
        public bool IsChangingConfigurations { get; internal set; }

        public Window Window { get { return mWindow; } }

        public IWindowManager WindowManager { get { return WindowManagerImpl.Instance; } }

        public LayoutInflater LayoutInflater { get { return LayoutInflater.From(this); } }

        public virtual MenuInflater MenuInflater { get { return new MenuInflater(this); } }

        public View CurrentFocus { get { return mWindow == null ? null : mWindow.CurrentFocus; } }

        public string Title { get; set; }

        public void SetTitle(int titleId) { Title = GetString(titleId); }

        public override string PackageName { get { return AndroidHost.PackageName; } }

        public ComponentName ComponentName { get { return new ComponentName(AndroidHost.PackageName, Class.Name); } }

        public ScreenOrientation RequestedOrientation
        {
            get { return mRequestedOrientation; }
            set
            {
                mRequestedOrientation = value;
                ApplyOrientation();
            }
        }

        /// <summary>The configuration takes the orientation this activity requests, else the one the device is held in.</summary>
        internal void ApplyOrientation()
        {
            Configuration configuration = Resources.Configuration;
            if (mRequestedOrientation == ScreenOrientation.Landscape || mRequestedOrientation == ScreenOrientation.SensorLandscape || mRequestedOrientation == ScreenOrientation.ReverseLandscape) configuration.Orientation = Android.Content.Res.Orientation.Landscape;
            else if (mRequestedOrientation == ScreenOrientation.Portrait || mRequestedOrientation == ScreenOrientation.SensorPortrait || mRequestedOrientation == ScreenOrientation.ReversePortrait) configuration.Orientation = Android.Content.Res.Orientation.Portrait;
            else configuration.Orientation = AndroidHost.DeviceOrientation;
        }

        // ------------------------------------------------------------ lifecycle (the stack calls the Perform methods)

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
            if (Application != null) Application.Dispatch(c => c.OnActivityCreated(this, savedInstanceState));
        }

        protected virtual void OnPostCreate(Bundle savedInstanceState) { }

        protected virtual void OnStart()
        {
            if (Application != null) Application.Dispatch(c => c.OnActivityStarted(this));
        }

        protected virtual void OnRestart() { }

        protected virtual void OnResume()
        {
            if (Application != null) Application.Dispatch(c => c.OnActivityResumed(this));
        }

        protected virtual void OnPostResume() { }

        protected virtual void OnPause()
        {
            if (Application != null) Application.Dispatch(c => c.OnActivityPaused(this));
        }

        protected virtual void OnStop()
        {
            if (Application != null) Application.Dispatch(c => c.OnActivityStopped(this));
        }

        protected virtual void OnDestroy()
        {
            if (Application != null) Application.Dispatch(c => c.OnActivityDestroyed(this));
        }

        protected virtual void OnSaveInstanceState(Bundle outState)
        {
            if (Application != null) Application.Dispatch(c => c.OnActivitySaveInstanceState(this, outState));
        }

        protected virtual void OnRestoreInstanceState(Bundle savedInstanceState) { }

        protected virtual void OnNewIntent(Intent intent) { }

        protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data) { }

        public virtual void OnConfigurationChanged(Configuration newConfig) { }

        public virtual void OnWindowFocusChanged(bool hasFocus) { }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults) { }

        internal virtual void PerformCreate(Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState);
            LifecycleState = State.Created;
        }

        internal virtual void PerformStart()
        {
            OnStart();
            LifecycleState = State.Started;
        }

        internal void PerformRestart()
        {
            OnRestart();
            PerformStart();
        }

        internal void PerformPostCreate(Bundle savedInstanceState)
        {
            OnPostCreate(savedInstanceState);
        }

        internal virtual void PerformResume()
        {
            ApplyOrientation();
            OnResume();
            LifecycleState = State.Resumed;
            OnPostResume();
            mWindow.Attach();
            OnWindowFocusChanged(true);
            if (mMenu == null) PostMenuBuild();
        }

        internal virtual void PerformPause()
        {
            OnPause();
            LifecycleState = State.Paused;
        }

        internal void PerformSaveInstanceState(Bundle outState)
        {
            OnSaveInstanceState(outState);
        }

        internal void PerformRestoreInstanceState(Bundle savedInstanceState)
        {
            OnRestoreInstanceState(savedInstanceState);
        }

        internal virtual void PerformStop()
        {
            OnStop();
            LifecycleState = State.Stopped;
        }

        internal virtual void PerformDestroy()
        {
            OnDestroy();
            mWindow.Detach();
            LifecycleState = State.Destroyed;
        }

        internal void PerformNewIntent(Intent intent)
        {
            OnNewIntent(intent);
        }

        internal virtual void DispatchActivityResult(int requestCode, Result resultCode, Intent data)
        {
            OnActivityResult(requestCode, resultCode, data);
        }

        internal void DispatchRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        // ------------------------------------------------------------ content

        public void SetContentView(int layoutResID)
        {
            mWindow.ContentParent.RemoveAllViews();
            LayoutInflater.Inflate(layoutResID, mWindow.ContentParent, true);
        }

        public void SetContentView(View view)
        {
            mWindow.SetContentView(view, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
        }

        public void SetContentView(View view, ViewGroup.LayoutParams @params)
        {
            mWindow.SetContentView(view, @params);
        }

        public void AddContentView(View view, ViewGroup.LayoutParams @params)
        {
            mWindow.ContentParent.AddView(view, @params);
        }

        public View FindViewById(int id)
        {
            return mWindow.FindViewById(id);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)mWindow.FindViewById(id);
        }

        public virtual View OnCreateView(string name, Context context, IAttributeSet attrs)
        {
            return null;
        }

        // ------------------------------------------------------------ navigation

        public override void StartActivity(Intent intent)
        {
            ActivityStack.Start(this, intent, -1, null);
        }

        public virtual void StartActivityForResult(Intent intent, int requestCode)
        {
            ActivityStack.Start(this, intent, requestCode, null);
        }

        public override void StartActivities(Intent[] intents)
        {
            ActivityStack.StartAll(this, intents);
        }

        public void SetResult(Result resultCode)
        {
            ResultCode = resultCode;
            ResultData = null;
        }

        public void SetResult(Result resultCode, Intent data)
        {
            ResultCode = resultCode;
            ResultData = data;
        }

        public virtual void Finish()
        {
            ActivityStack.Finish(this);
        }

        public void FinishAffinity()
        {
            ActivityStack.FinishAll();
        }

        public bool MoveTaskToBack(bool nonRoot)
        {
            // Always returns false and leaves the activity where it is in this stub, unlike
            // Android, which moves the activity's task to the back when allowed and returns true
            // when it did.
            return false;
        }

        public virtual void OnBackPressed()
        {
            Finish();
        }

        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            if (keyCode == Keycode.Back) e.StartTracking();
            return keyCode == Keycode.Back;
        }

        public virtual bool OnKeyUp(Keycode keyCode, KeyEvent e)
        {
            if (keyCode == Keycode.Back && e.IsTracking && !e.IsCanceled)
            {
                OnBackPressed();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Does nothing in this stub; Android uses the two resources as the enter and exit
        /// animations of the next transition.
        /// </summary>
        public void OverridePendingTransition(int enterAnim, int exitAnim) { }

        public void RunOnUiThread(Action action)
        {
            UiLoop.Run(action);
        }

        public void RunOnUiThread(Java.Lang.IRunnable action)
        {
            UiLoop.Run(action.Run);
        }

        /// <summary>Every permission is granted at once on this device.</summary>
        public void RequestPermissions(string[] permissions, int requestCode)
        {
            // Unlike Android, which can ask the user and report Denied for a permission, this stub
            // never reports anything but Granted.
            Permission[] results = permissions.Select(p => Permission.Granted).ToArray();
            UiLoop.Post(() => DispatchRequestPermissionsResult(requestCode, permissions, results));
        }

        public bool ShouldShowRequestPermissionRationale(string permission)
        {
            // Always false in this stub, unlike Android, which gives true when the user has denied
            // the permission before.
            return false;
        }

        // ------------------------------------------------------------ options menu

        public virtual bool OnCreateOptionsMenu(IMenu menu) { return true; }

        public virtual bool OnPrepareOptionsMenu(IMenu menu) { return true; }

        public virtual bool OnOptionsItemSelected(IMenuItem item) { return false; }

        public virtual void InvalidateOptionsMenu()
        {
            PostMenuBuild();
        }

        internal void PostMenuBuild()
        {
            if (mMenuPosted) return;
            mMenuPosted = true;
            UiLoop.Post(() =>
            {
                mMenuPosted = false;
                if (LifecycleState == State.Destroyed) return;
                BuildMenu();
            });
        }

        internal void BuildMenu()
        {
            var menu = new MenuImpl(this);
            bool show = CreatePanelMenu(menu);
            if (show) PreparePanelMenu(menu);
            mMenu = menu;
        }

        internal virtual bool CreatePanelMenu(IMenu menu)
        {
            return OnCreateOptionsMenu(menu);
        }

        internal virtual bool PreparePanelMenu(IMenu menu)
        {
            return OnPrepareOptionsMenu(menu);
        }

        /// <summary>A menu item was picked: the activity first, then (support activities) its fragments.</summary>
        internal virtual bool PerformMenuItemSelected(IMenuItem item)
        {
            return OnOptionsItemSelected(item);
        }
    }

    public sealed class Message : Java.Lang.Object
    {
    }

    /// <summary>A window above its activity. Shown dialogs are the host's top windows.</summary>
    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        private readonly Context mContext;
        private readonly Window mWindow;
        private bool mCreated;
        private IDialogInterfaceOnDismissListener mDismissListener;
        private IDialogInterfaceOnCancelListener mCancelListener;
        private bool mDismissMessage = true;

        public Dialog(Context context) : this(context, 0)
        {
        }

        public Dialog(Context context, int themeResId)
        {
            mContext = context;
            // themeResId is ignored here, unlike Android, which styles the dialog with that theme,
            // or with the default dialog theme when it is 0.
            mWindow = new Window(context);
            Cancelable = true;
            OwnerActivity = context as Activity;
        }

        public Context Context { get { return mContext; } }

        public Window Window { get { return mWindow; } }

        public Activity OwnerActivity { get; set; }

        public bool IsShowing { get; private set; }

        internal bool Cancelable { get; private set; }

        internal string Title { get; private set; }

        public LayoutInflater LayoutInflater { get { return LayoutInflater.From(mContext); } }

        public void SetTitle(string title) { Title = title; }

        public void SetTitle(int titleId) { Title = mContext.GetString(titleId); }

        public void SetCancelable(bool flag) { Cancelable = flag; }

        /// <summary>
        /// The flag is ignored in this stub, unlike Android, where it decides whether a touch
        /// outside the dialog cancels it.
        /// </summary>
        public void SetCanceledOnTouchOutside(bool cancel) { }

        public void SetContentView(View view) { mWindow.SetContentView(view, null); }

        public void SetContentView(int layoutResID)
        {
            mWindow.ContentParent.RemoveAllViews();
            LayoutInflater.Inflate(layoutResID, mWindow.ContentParent, true);
        }

        public View FindViewById(int id) { return mWindow.FindViewById(id); }

        public T FindViewById<T>(int id) where T : View { return (T)mWindow.FindViewById(id); }

        protected virtual void OnCreate(Bundle savedInstanceState) { }

        protected virtual void OnStart() { }

        protected virtual void OnStop() { }

        internal void EnsureCreated()
        {
            if (mCreated) return;
            mCreated = true;
            OnCreate(null);
        }

        public virtual void Show()
        {
            if (IsShowing) return;
            EnsureCreated();
            OnStart();
            IsShowing = true;
            mWindow.Attach();
            AndroidHost.AddDialog(this);
            EventHandler handler = ShowEvent;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        public void Hide()
        {
            AndroidHost.RemoveDialog(this);
            IsShowing = false;
        }

        public virtual void Dismiss()
        {
            if (!IsShowing && !AndroidHost.HasDialog(this))
            {
                return;
            }
            IsShowing = false;
            AndroidHost.RemoveDialog(this);
            mWindow.Detach();
            OnStop();
            if (mDismissMessage)
            {
                // The dismiss message is delivered afterwards, as the platform posts it.
                UiLoop.Post(() =>
                {
                    if (mDismissListener != null) mDismissListener.OnDismiss(this);
                    EventHandler handler = DismissEvent;
                    if (handler != null) handler(this, EventArgs.Empty);
                });
            }
        }

        public virtual void Cancel()
        {
            // The cancel listener and CancelEvent run at once, before Dismiss, and on every call;
            // Android posts its cancel message instead and sends it only once per showing of the
            // dialog.
            if (mCancelListener != null) mCancelListener.OnCancel(this);
            EventHandler handler = CancelEvent;
            if (handler != null) handler(this, EventArgs.Empty);
            Dismiss();
        }

        public virtual void OnBackPressed()
        {
            if (Cancelable) Cancel();
        }

        public void SetDismissMessage(Message msg)
        {
            mDismissMessage = msg != null;
        }

        public void SetOnDismissListener(IDialogInterfaceOnDismissListener listener) { mDismissListener = listener; mDismissMessage = true; }

        public void SetOnCancelListener(IDialogInterfaceOnCancelListener listener) { mCancelListener = listener; }

        public event EventHandler DismissEvent;

        public event EventHandler CancelEvent;

        public event EventHandler ShowEvent;
    }

    public class AlertDialog : Dialog
    {
        protected internal AlertDialog(Context context) : base(context)
        {
        }

        public class Builder : Java.Lang.Object
        {
            private readonly Context mContext;
            private View mView;
            private string mTitle;
            private bool mCancelable = true;

            public Builder(Context context)
            {
                mContext = context;
            }

            /// <summary>
            /// The theme is dropped in this stub; Android builds the dialog with it.
            /// </summary>
            public Builder(Context context, int themeResId) : this(context)
            {
            }

            public Context Context { get { return mContext; } }

            public Builder SetView(View view) { mView = view; return this; }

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

    public enum NotificationImportance
    {
        None = 0,
        Min = 1,
        Low = 2,
        Default = 3,
        High = 4,
        Max = 5,
    }

    public class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            Id = id;
            Name = name;
            Importance = importance;
        }

        public string Id { get; private set; }
        public string Name { get; private set; }
        public NotificationImportance Importance { get; private set; }
        public string Description { get; set; }
    }

    /// <summary>A posted notification: what the app put in it.</summary>
    public class Notification : Java.Lang.Object
    {
        internal string ChannelId { get; set; }
        internal string ContentTitle { get; set; }
        internal string ContentText { get; set; }
        internal int SmallIcon { get; set; }
        internal PendingIntent ContentIntent { get; set; }
        internal bool AutoCancel { get; set; }
        internal int Id { get; set; }
        internal string Tag { get; set; }

        public override string ToString()
        {
            return "Notification #" + Id + ": " + ContentTitle + " - " + ContentText;
        }
    }

    /// <summary>Keeps the channels and the posted notifications for the host to read.</summary>
    public class NotificationManager : Java.Lang.Object
    {
        internal static readonly NotificationManager Instance = new NotificationManager();

        internal readonly List<NotificationChannel> Channels = new List<NotificationChannel>();

        public void CreateNotificationChannel(NotificationChannel channel)
        {
            lock (Channels)
            {
                // A channel with the same id is replaced whole in this stub, while Android keeps
                // the existing channel and updates only some of its settings, such as its name and
                // description.
                Channels.RemoveAll(c => c.Id == channel.Id);
                Channels.Add(channel);
            }
        }

        public void Notify(int id, Notification notification)
        {
            Notify(null, id, notification);
        }

        public void Notify(string tag, int id, Notification notification)
        {
            notification.Id = id;
            notification.Tag = tag;
            AndroidHost.PostNotification(notification);
        }

        public void Cancel(int id)
        {
            AndroidHost.CancelNotification(null, id);
        }

        public void CancelAll()
        {
            AndroidHost.CancelNotification(null, null);
        }
    }

    [Flags]
    public enum PendingIntentFlags
    {
        OneShot = 1073741824,
        NoCreate = 536870912,
        CancelCurrent = 268435456,
        UpdateCurrent = 134217728,
        Immutable = 67108864,
    }

    /// <summary>An intent to start later (when the host opens a notification).</summary>
    public sealed class PendingIntent : Java.Lang.Object
    {
        private PendingIntent(Context context, Intent intent)
        {
            Context = context;
            Intent = intent;
        }

        internal Context Context { get; private set; }

        internal Intent Intent { get; private set; }

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            // requestCode and flags are ignored, so each call gives a new PendingIntent holding a
            // copy of the intent; Android matches an existing one by request code and intent and
            // applies flags such as NoCreate, which can give null, or UpdateCurrent.
            return new PendingIntent(context, new Intent(intent));
        }

        public void Send()
        {
            Context.StartActivity(Intent);
        }
    }

    /// <summary>A background service (started by the host, not run on its own).</summary>
    public abstract class Service : ContextWrapper
    {
        protected Service() : base(null)
        {
        }

        protected Service(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Application Application { get; internal set; }

        public virtual void OnCreate() { }

        public virtual void OnDestroy() { }

        public virtual IBinder OnBind(Intent intent) { return null; }

        /// <summary>
        /// Does nothing in this stub, so the service stays created, unlike Android, which stops a
        /// started service and then calls OnDestroy.
        /// </summary>
        public void StopSelf() { }
    }

    /// <summary>Creates services that intents name (by class).</summary>
    internal static class ServiceHost
    {
        private static readonly Dictionary<Type, Service> sServices = new Dictionary<Type, Service>();

        internal static ComponentName Start(Context context, Intent intent)
        {
            Type type = intent == null ? null : intent.ComponentType;
            if (type == null || !typeof(Service).IsAssignableFrom(type)) return null;
            Get(type);
            return new ComponentName(AndroidHost.PackageName, new Java.Lang.Class(type).Name);
        }

        internal static Service Get(Type type)
        {
            lock (sServices)
            {
                Service service;
                if (!sServices.TryGetValue(type, out service))
                {
                    service = (Service)Activator.CreateInstance(type);
                    service.Application = AndroidHost.Application;
                    service.AttachBase(AndroidHost.Application);
                    sServices[type] = service;
                    service.OnCreate();
                }
                return service;
            }
        }
    }
}
