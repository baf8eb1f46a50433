// Stand-in for the Android host API (Mono.Android, Android.Content): only the members this app calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.Content
{
    /// <summary>The app's environment: resources, assets, services, activity starts.</summary>
    public abstract class Context : Java.Lang.Object
    {
        public const string InputMethodService = "input_method";
        public const string LayoutInflaterService = "layout_inflater";
        public const string NotificationService = "notification";
        public const string WindowService = "window";
        public const string ConnectivityService = "connectivity";
        public const string ClipboardService = "clipboard";
        public const string TelephonyService = "phone";

        private Resources.Theme mTheme;

        public virtual Context ApplicationContext { get { return Android.App.AndroidHost.Application ?? this; } }

        public virtual AssetManager Assets { get { return AssetManager.Instance; } }

        public virtual ContentResolver ContentResolver { get { return ContentResolver.Instance; } }

        public virtual Resources Resources { get { return Resources.App; } }

        public virtual PackageManager PackageManager { get { return PackageManager.Instance; } }

        public virtual string PackageName { get { return Android.App.AndroidHost.PackageName; } }

        /// <summary>The style that this context's views take their defaults from.</summary>
        internal virtual string ThemeName { get { return Android.App.AndroidHost.ApplicationThemeName; } }

        public virtual Resources.Theme Theme
        {
            get
            {
                if (mTheme == null) mTheme = new Resources.Theme(this);
                return mTheme;
            }
        }

        public virtual Java.IO.File FilesDir { get { return HostFolder("files"); } }

        public virtual Java.IO.File CacheDir { get { return HostFolder("cache"); } }

        public virtual Java.IO.File ExternalCacheDir { get { return HostFolder(Path.Combine("external", "Android", "cache")); } }

        public virtual Java.IO.File GetExternalFilesDir(string type)
        {
            return HostFolder(Path.Combine("external", "Android", "files", type ?? string.Empty));
        }

        public virtual Java.IO.File GetDir(string name, FileCreationMode mode)
        {
            return HostFolder("app_" + name);
        }

        private static Java.IO.File HostFolder(string name)
        {
            string path = Path.Combine(Android.App.AndroidHost.DataDirectory, name);
            Directory.CreateDirectory(path);
            return new Java.IO.File(path);
        }

        public string GetString(int resId)
        {
            return Resources.GetString(resId);
        }

        public string GetString(int resId, params Java.Lang.Object[] formatArgs)
        {
            return Resources.GetString(resId, formatArgs);
        }

        public Java.Lang.ICharSequence GetText(int resId)
        {
            return Resources.GetText(resId);
        }

        public Android.Graphics.Color GetColor(int id)
        {
            return new Android.Graphics.Color(Resources.GetColor(id, Theme));
        }

        public Android.Graphics.Drawables.Drawable GetDrawable(int id)
        {
            return Resources.GetDrawable(id, Theme);
        }

        public virtual Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case InputMethodService: return Android.Views.InputMethods.InputMethodManager.Instance;
                case LayoutInflaterService: return Android.Views.LayoutInflater.From(this);
                case NotificationService: return Android.App.NotificationManager.Instance;
                case WindowService: return Android.Views.WindowManagerImpl.Instance;
                // Connectivity, clipboard and telephony names fall through to null here, as does
                // any unknown name, unlike Android, which returns the matching system manager for
                // each of those three service names.
                default: return null;
            }
        }

        public TypedArray ObtainStyledAttributes(int[] attrs)
        {
            return Theme.ObtainStyledAttributes(attrs);
        }

        public TypedArray ObtainStyledAttributes(int resid, int[] attrs)
        {
            return Theme.ObtainStyledAttributes(resid, attrs);
        }

        public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs)
        {
            return Theme.ObtainStyledAttributes(set, attrs, 0, 0);
        }

        public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes)
        {
            return Theme.ObtainStyledAttributes(set, attrs, defStyleAttr, defStyleRes);
        }

        /// <summary>Every permission is granted on this device.</summary>
        public virtual Permission CheckSelfPermission(string permission)
        {
            return Permission.Granted;
        }

        public virtual void StartActivity(Intent intent)
        {
            Android.App.ActivityStack.Start(this, intent, -1, null);
        }

        public virtual void StartActivity(Intent intent, Bundle options)
        {
            // The options bundle is ignored in this stub, whereas Android applies it to the
            // launch, for example to choose the transition animation.
            StartActivity(intent);
        }

        public virtual void StartActivities(Intent[] intents)
        {
            Android.App.ActivityStack.StartAll(this, intents);
        }

        public virtual ComponentName StartService(Intent service)
        {
            return Android.App.ServiceHost.Start(this, service);
        }

        public virtual void SendBroadcast(Intent intent)
        {
            Android.App.AndroidHost.RecordBroadcast(intent);
        }
    }

    public enum FileCreationMode
    {
        Private = 0,
        Append = 32768,
    }

    public class ContextWrapper : Context
    {
        private Context mBase;

        public ContextWrapper(Context @base)
        {
            mBase = @base;
        }

        protected ContextWrapper(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        public Context BaseContext { get { return mBase; } }

        /// <summary>
        /// Android throws IllegalStateException when a base context is already set; this stub
        /// silently replaces it.
        /// </summary>
        protected virtual void AttachBaseContext(Context @base)
        {
            mBase = @base;
        }

        internal void AttachBase(Context @base)
        {
            AttachBaseContext(@base);
        }
    }

    public enum ActivityFlags
    {
        GrantReadUriPermission = 0x1,
        GrantWriteUriPermission = 0x2,
        ClearTask = 0x8000,
        NoAnimation = 0x10000,
        ReorderToFront = 0x20000,
        ExcludeFromRecents = 0x800000,
        ClearTop = 0x4000000,
        NewTask = 0x10000000,
        SingleTop = 0x20000000,
        NoHistory = 0x40000000,
    }

    /// <summary>A request to start a screen: target (class or action) and extras.</summary>
    public class Intent : Java.Lang.Object, IParcelable
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionSendto = "android.intent.action.SENDTO";
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ActionPick = "android.intent.action.PICK";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string CategoryOpenable = "android.intent.category.OPENABLE";
        public const string ExtraStream = "android.intent.extra.STREAM";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraTitle = "android.intent.extra.TITLE";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraInitialIntents = "android.intent.extra.INITIAL_INTENTS";
        public const string ExtraAllowMultiple = "android.intent.extra.ALLOW_MULTIPLE";

        private Bundle mExtras;
        private readonly List<string> mCategories = new List<string>();

        public Intent()
        {
        }

        public Intent(Context packageContext, Type type)
        {
            ComponentType = type;
            if (type != null) Component = new ComponentName(Android.App.AndroidHost.PackageName, new Java.Lang.Class(type).Name);
        }

        public Intent(Intent o)
        {
            if (o == null) return;
            Action = o.Action;
            Data = o.Data;
            Type = o.Type;
            Component = o.Component;
            ComponentType = o.ComponentType;
            Package = o.Package;
            mFlags = o.mFlags;
            ClipData = o.ClipData;
            mCategories.AddRange(o.mCategories);
            if (o.mExtras != null) mExtras = new Bundle(o.mExtras);
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        /// <summary>The activity class named by the intent, once known.</summary>
        internal Type ComponentType { get; set; }

        public string Action { get; set; }

        public Android.Net.Uri Data { get; set; }

        public string Type { get; set; }

        public string Package { get; private set; }

        public ComponentName Component { get; private set; }

        public ClipData ClipData { get; set; }

        private ActivityFlags mFlags;

        public ActivityFlags Flags { get { return mFlags; } set { mFlags = value; } }

        public ICollection<string> Categories { get { return mCategories.Count == 0 ? null : mCategories.ToList(); } }

        public Bundle Extras { get { return mExtras == null ? null : new Bundle(mExtras); } }

        private Bundle ExtrasForWrite
        {
            get
            {
                if (mExtras == null) mExtras = new Bundle();
                return mExtras;
            }
        }

        public Intent AddFlags(ActivityFlags flags) { mFlags |= flags; return this; }
        public Intent SetFlags(ActivityFlags flags) { mFlags = flags; return this; }
        public Intent SetAction(string action) { Action = action; return this; }
        public Intent SetData(Android.Net.Uri data) { Data = data; Type = null; return this; }
        public Intent SetType(string type) { Type = type; Data = null; return this; }
        public Intent SetDataAndType(Android.Net.Uri data, string type) { Data = data; Type = type; return this; }
        public Intent SetPackage(string packageName) { Package = packageName; return this; }
        /// <summary>
        /// Android keeps categories in a set, so adding the same category twice stores it once;
        /// this stub's list keeps duplicates, and Categories returns them.
        /// </summary>
        public Intent AddCategory(string category) { mCategories.Add(category); return this; }

        public Intent SetComponent(ComponentName component)
        {
            Component = component;
            ComponentType = component == null ? null : Android.App.ActivityStack.FindComponentType(component.ClassName);
            return this;
        }

        public Intent SetClass(Context packageContext, Type type)
        {
            ComponentType = type;
            Component = type == null ? null : new ComponentName(Android.App.AndroidHost.PackageName, new Java.Lang.Class(type).Name);
            return this;
        }

        public bool HasExtra(string name) { return mExtras != null && mExtras.ContainsKey(name); }

        public Intent PutExtra(string name, string value) { ExtrasForWrite.PutString(name, value); return this; }
        public Intent PutExtra(string name, bool value) { ExtrasForWrite.PutBoolean(name, value); return this; }
        public Intent PutExtra(string name, int value) { ExtrasForWrite.PutInt(name, value); return this; }
        public Intent PutExtra(string name, long value) { ExtrasForWrite.PutLong(name, value); return this; }
        public Intent PutExtra(string name, double value) { ExtrasForWrite.PutDouble(name, value); return this; }
        public Intent PutExtra(string name, float value) { ExtrasForWrite.PutFloat(name, value); return this; }
        public Intent PutExtra(string name, string[] value) { ExtrasForWrite.PutStringArray(name, value); return this; }
        public Intent PutExtra(string name, int[] value) { ExtrasForWrite.PutIntArray(name, value); return this; }
        public Intent PutExtra(string name, bool[] value) { ExtrasForWrite.PutBooleanArray(name, value); return this; }
        public Intent PutExtra(string name, Bundle value) { ExtrasForWrite.PutBundle(name, value); return this; }
        public Intent PutExtra(string name, IParcelable value) { ExtrasForWrite.PutParcelable(name, value); return this; }
        public Intent PutExtra(string name, IParcelable[] value) { ExtrasForWrite.PutParcelableArray(name, value); return this; }

        public Intent PutExtras(Bundle extras) { ExtrasForWrite.PutAll(extras); return this; }
        public Intent PutExtras(Intent src) { if (src != null && src.mExtras != null) ExtrasForWrite.PutAll(src.mExtras); return this; }

        public Intent PutStringArrayListExtra(string name, IList<string> value) { ExtrasForWrite.PutStringArrayList(name, value); return this; }
        public Intent PutIntegerArrayListExtra(string name, IList<int> value) { ExtrasForWrite.PutIntegerArrayList(name, value); return this; }

        public bool GetBooleanExtra(string name, bool defaultValue) { return mExtras == null ? defaultValue : mExtras.GetBoolean(name, defaultValue); }
        public int GetIntExtra(string name, int defaultValue) { return mExtras == null ? defaultValue : mExtras.GetInt(name, defaultValue); }
        public long GetLongExtra(string name, long defaultValue) { return mExtras == null ? defaultValue : mExtras.GetLong(name, defaultValue); }
        public double GetDoubleExtra(string name, double defaultValue) { return mExtras == null ? defaultValue : mExtras.GetDouble(name, defaultValue); }
        public string GetStringExtra(string name) { return mExtras == null ? null : mExtras.GetString(name); }
        public string[] GetStringArrayExtra(string name) { return mExtras == null ? null : mExtras.GetStringArray(name); }
        public IList<string> GetStringArrayListExtra(string name) { return mExtras == null ? null : mExtras.GetStringArrayList(name); }
        public Bundle GetBundleExtra(string name) { return mExtras == null ? null : mExtras.GetBundle(name); }
        public Java.Lang.Object GetParcelableExtra(string name) { return mExtras == null ? null : mExtras.GetParcelable(name); }
        public IParcelable[] GetParcelableArrayExtra(string name) { return mExtras == null ? null : mExtras.GetParcelableArray(name); }

        public void RemoveExtra(string name) { if (mExtras != null) mExtras.Remove(name); }

        public static Intent CreateChooser(Intent target, string title)
        {
            var chooser = new Intent(ActionChooser);
            chooser.PutExtra(ExtraIntent, target);
            if (title != null) chooser.PutExtra(ExtraTitle, title);
            return chooser;
        }

        public override string ToString()
        {
            return "Intent { " + (Action != null ? "act=" + Action + " " : string.Empty) + (Data != null ? "dat=" + Data + " " : string.Empty)
                + (ComponentType != null ? "cmp=" + ComponentType.FullName + " " : (Component != null ? "cmp=" + Component.ClassName + " " : string.Empty))
                + (mExtras != null ? "extras=" + mExtras + " " : string.Empty) + "}";
        }
    }

    public sealed class ComponentName : Java.Lang.Object, IParcelable
    {
        public ComponentName(string pkg, string cls)
        {
            PackageName = pkg;
            ClassName = cls;
        }

        public ComponentName(Context pkg, Type cls) : this(Android.App.AndroidHost.PackageName, new Java.Lang.Class(cls).Name)
        {
        }

        public string PackageName { get; private set; }

        public string ClassName { get; private set; }

        /// <summary>
        /// Android drops the package prefix from the class name when the class lives in the
        /// component's package; this stub always returns the full class name.
        /// </summary>
        public string ShortClassName { get { return ClassName; } }
    }

    public class ClipData : Java.Lang.Object, IParcelable
    {
        private readonly List<Android.Net.Uri> mUris = new List<Android.Net.Uri>();

        private ClipData(string label, Android.Net.Uri uri)
        {
            Label = label;
            mUris.Add(uri);
        }

        public string Label { get; private set; }

        public int ItemCount { get { return mUris.Count; } }

        public static ClipData NewRawUri(string label, Android.Net.Uri uri)
        {
            return new ClipData(label, uri);
        }

        public ClipData.Item GetItemAt(int index) { return new ClipData.Item(mUris[index]); }

        public class Item : Java.Lang.Object
        {
            public Item(Android.Net.Uri uri) { Uri = uri; }
            public Android.Net.Uri Uri { get; private set; }
        }
    }

    /// <summary>Opens content by URI: file:// URIs, content URIs of files under the data folder and of the media store's pictures.</summary>
    public class ContentResolver : Java.Lang.Object
    {
        internal static readonly ContentResolver Instance = new ContentResolver();
        private static readonly List<string> sMedia = new List<string>();

        /// <summary>Adds a picture to the device's media store, as the gallery finds it: its content URI.</summary>
        internal static Android.Net.Uri InsertMedia(string path)
        {
            lock (sMedia)
            {
                sMedia.Add(Path.GetFullPath(path));
                return Android.Net.Uri.Parse("content://media/external/images/media/" + sMedia.Count);
            }
        }

        /// <summary>
        /// Android opens content URIs of any content provider; this stub opens only paths that
        /// resolve to existing local files and throws FileNotFoundException for anything else.
        /// </summary>
        public Stream OpenInputStream(Android.Net.Uri uri)
        {
            return File.OpenRead(LocalPath(uri));
        }

        public Stream OpenOutputStream(Android.Net.Uri uri)
        {
            return File.Open(LocalPath(uri), FileMode.Create);
        }

        public string GetType(Android.Net.Uri uri)
        {
            // This stub returns null for every URI, unlike Android, which asks the content
            // provider for a content URI's MIME type.
            return null;
        }

        private static string LocalPath(Android.Net.Uri uri)
        {
            if (uri == null) throw new ArgumentNullException("uri");
            string path = uri.Path;
            const string media = "content://media/external/images/media/";
            int id;
            if (uri.ToString().StartsWith(media, StringComparison.Ordinal) && int.TryParse(uri.ToString().Substring(media.Length), out id))
            {
                lock (sMedia) path = id >= 1 && id <= sMedia.Count ? sMedia[id - 1] : null;
            }
            if (path == null || !File.Exists(path)) throw new Java.IO.FileNotFoundException(uri.ToString());
            return path;
        }
    }

    public abstract class ContentProvider : Java.Lang.Object
    {
    }

    public class ActivityNotFoundException : Java.Lang.RuntimeException
    {
        public ActivityNotFoundException() { }
        public ActivityNotFoundException(string message) : base(message) { }
    }

    public interface IDialogInterface : IJavaObject
    {
        void Cancel();
        void Dismiss();
    }

    public interface IDialogInterfaceOnCancelListener : IJavaObject
    {
        void OnCancel(IDialogInterface dialog);
    }

    public interface IDialogInterfaceOnDismissListener : IJavaObject
    {
        void OnDismiss(IDialogInterface dialog);
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; private set; }
    }

    public enum DialogButtonType
    {
        Negative = -2,
        Neutral = -3,
        Positive = -1,
    }
}

namespace Java.IO
{
    public class IOException : Java.Lang.Exception
    {
        public IOException() { }
        public IOException(string message) : base(message) { }
    }

    public class FileNotFoundException : IOException
    {
        public FileNotFoundException() { }
        public FileNotFoundException(string message) : base(message) { }
    }
}
