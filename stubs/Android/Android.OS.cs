// Stand-in for the Android host API (Mono.Android, Android.OS): only the members this app calls.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;

namespace Android.OS
{
    public interface IParcelable : IJavaObject
    {
    }

    public interface IBinder : IJavaObject
    {
    }

    public class Binder : Java.Lang.Object, IBinder
    {
    }

    public enum ParcelableWriteFlags
    {
        None = 0,
        ReturnValue = 1,
    }

    public abstract class BaseBundle : Java.Lang.Object
    {
        internal readonly Dictionary<string, object> mMap = new Dictionary<string, object>();

        public bool ContainsKey(string key) { return key != null && mMap.ContainsKey(key); }

        public bool IsEmpty { get { return mMap.Count == 0; } }

        public ICollection<string> KeySet() { return mMap.Keys.ToList(); }

        public int Size() { return mMap.Count; }

        public void Remove(string key) { if (key != null) mMap.Remove(key); }

        public void Clear() { mMap.Clear(); }

        public Java.Lang.Object Get(string key) { return Java.Lang.Object.FromObject(Raw(key)); }

        internal object Raw(string key)
        {
            object value;
            return key != null && mMap.TryGetValue(key, out value) ? value : null;
        }

        internal T Read<T>(string key, T defaultValue)
        {
            object value = Raw(key);
            if (value is T) return (T)value;
            return defaultValue;
        }

        internal void Write(string key, object value)
        {
            // A null key is stored under the empty string here, and reading with a null key finds
            // nothing, unlike Android, which keeps null as a key of its own.
            if (key == null) key = string.Empty;
            mMap[key] = value;
        }

        public bool GetBoolean(string key) { return Read(key, false); }
        public bool GetBoolean(string key, bool defaultValue) { return Read(key, defaultValue); }
        public int GetInt(string key) { return Read(key, 0); }
        public int GetInt(string key, int defaultValue) { return Read(key, defaultValue); }
        public long GetLong(string key) { return Read(key, 0L); }
        public long GetLong(string key, long defaultValue) { return Read(key, defaultValue); }
        public double GetDouble(string key) { return Read(key, 0d); }
        public double GetDouble(string key, double defaultValue) { return Read(key, defaultValue); }
        public string GetString(string key) { return Read<string>(key, null); }
        public string GetString(string key, string defaultValue) { return Read<string>(key, null) ?? defaultValue; }
        public string[] GetStringArray(string key) { return Read<string[]>(key, null); }
        public int[] GetIntArray(string key) { return Read<int[]>(key, null); }
        public long[] GetLongArray(string key) { return Read<long[]>(key, null); }
        public bool[] GetBooleanArray(string key) { return Read<bool[]>(key, null); }

        public void PutBoolean(string key, bool value) { Write(key, value); }
        public void PutInt(string key, int value) { Write(key, value); }
        public void PutLong(string key, long value) { Write(key, value); }
        public void PutDouble(string key, double value) { Write(key, value); }
        public void PutString(string key, string value) { Write(key, value); }
        public void PutStringArray(string key, string[] value) { Write(key, value == null ? null : (string[])value.Clone()); }
        public void PutIntArray(string key, int[] value) { Write(key, value == null ? null : (int[])value.Clone()); }
        public void PutLongArray(string key, long[] value) { Write(key, value == null ? null : (long[])value.Clone()); }
        public void PutBooleanArray(string key, bool[] value) { Write(key, value == null ? null : (bool[])value.Clone()); }
    }

    /// <summary>Typed key/value store handed between screens and kept across re-creation.</summary>
    public sealed class Bundle : BaseBundle, IParcelable
    {
        public Bundle()
        {
        }

        public Bundle(Bundle b)
        {
            if (b != null) PutAll(b);
        }

        public void PutAll(Bundle bundle)
        {
            if (bundle == null) return;
            foreach (var entry in bundle.mMap) mMap[entry.Key] = entry.Value;
        }

        public float GetFloat(string key) { return Read(key, 0f); }
        public float GetFloat(string key, float defaultValue) { return Read(key, defaultValue); }
        public void PutFloat(string key, float value) { Write(key, value); }

        public Bundle GetBundle(string key) { return Read<Bundle>(key, null); }
        public void PutBundle(string key, Bundle value) { Write(key, value); }

        public Java.Lang.Object GetParcelable(string key) { return Read<IParcelable>(key, null) as Java.Lang.Object; }
        public void PutParcelable(string key, IParcelable value) { Write(key, value); }

        public IParcelable[] GetParcelableArray(string key) { return Read<IParcelable[]>(key, null); }
        public void PutParcelableArray(string key, IParcelable[] value) { Write(key, value == null ? null : (IParcelable[])value.Clone()); }

        public IList<string> GetStringArrayList(string key) { return Read<List<string>>(key, null); }
        public void PutStringArrayList(string key, IList<string> value) { Write(key, value == null ? null : new List<string>(value)); }

        public IList<int> GetIntegerArrayList(string key) { return Read<List<int>>(key, null); }
        public void PutIntegerArrayList(string key, IList<int> value) { Write(key, value == null ? null : new List<int>(value)); }

        public Java.Lang.ICharSequence GetCharSequence(string key) { string text = Read<string>(key, null); return text == null ? null : new Java.Lang.String(text); }
        public void PutCharSequence(string key, Java.Lang.ICharSequence value) { Write(key, value == null ? null : value.ToString()); }

        /// <summary>
        /// The loader is ignored in this stub, while Android keeps it for unparcelling the bundle's
        /// contents.
        /// </summary>
        public void SetClassLoader(Java.Lang.ClassLoader loader)
        {
        }

        /// <summary>Rough size of the bundle's contents, as a parcel would hold them.</summary>
        internal int EstimateSize()
        {
            int size = 4;
            foreach (var entry in mMap)
            {
                size += 8 + entry.Key.Length * 2 + EstimateSize(entry.Value);
            }
            return size;
        }

        private static int EstimateSize(object value)
        {
            if (value == null) return 4;
            if (value is string) return 4 + ((string)value).Length * 2;
            if (value is Bundle) return ((Bundle)value).EstimateSize();
            if (value is System.Collections.IEnumerable)
            {
                int size = 4;
                foreach (object item in (System.Collections.IEnumerable)value) size += EstimateSize(item);
                return size;
            }
            if (value is long || value is double) return 8;
            return 4;
        }

        public override string ToString()
        {
            return "Bundle[{" + string.Join(", ", mMap.Select(e => e.Key + "=" + e.Value)) + "}]";
        }
    }

    /// <summary>Measures what would be written; nothing is marshalled.</summary>
    public sealed class Parcel : Java.Lang.Object
    {
        private int mSize;

        private Parcel()
        {
        }

        public static Parcel Obtain() { return new Parcel(); }

        public void WriteBundle(Bundle val) { mSize += val == null ? 4 : val.EstimateSize(); }

        /// <summary>
        /// A Parcelable that is not a Bundle adds a fixed 8 here, whereas Android writes the
        /// object's class name and its own flattened contents.
        /// </summary>
        public void WriteParcelable(IParcelable p, ParcelableWriteFlags parcelableFlags)
        {
            Bundle bundle = p as Bundle;
            mSize += bundle != null ? bundle.EstimateSize() : 8;
        }

        public void WriteString(string val) { mSize += 4 + (val == null ? 0 : val.Length * 2); }

        public int DataSize() { return mSize; }

        public void Recycle() { mSize = 0; }
    }

    public enum BuildVersionCodes
    {
        Base = 1,
        Kitkat = 19,
        Lollipop = 21,
        LollipopMr1 = 22,
        M = 23,
        N = 24,
        NMr1 = 25,
        O = 26,
        OMr1 = 27,
        P = 28,
        Q = 29,
    }

    /// <summary>The device: a fixed modern phone.</summary>
    public class Build : Java.Lang.Object
    {
        public static readonly string Manufacturer = "Stand-in";
        public static readonly string Model = "Android host stand-in";
        public static readonly string Brand = "Stand-in";
        public static readonly string Device = "stand-in";

        public class VERSION : Java.Lang.Object
        {
            public static BuildVersionCodes SdkInt { get { return BuildVersionCodes.P; } }
            public static readonly string Release = "9";
            public static readonly string Sdk = "28";
        }
    }

    /// <summary>Storage folders, under the data folder that the host sets.</summary>
    public class Environment : Java.Lang.Object
    {
        public static readonly string DirectoryDcim = "DCIM";
        public static readonly string DirectoryDocuments = "Documents";
        public static readonly string DirectoryPictures = "Pictures";
        public static readonly string DirectoryDownloads = "Download";
        public static readonly string MediaMounted = "mounted";

        /// <summary>
        /// This getter creates the folder on every read, unlike Android, which only returns the
        /// path and leaves creating it to the caller.
        /// </summary>
        public static Java.IO.File ExternalStorageDirectory
        {
            get
            {
                string path = System.IO.Path.Combine(Android.App.AndroidHost.DataDirectory, "external");
                System.IO.Directory.CreateDirectory(path);
                return new Java.IO.File(path);
            }
        }

        public static string ExternalStorageState { get { return MediaMounted; } }

        /// <summary>
        /// The folder is created here, while Android's documentation says the public directory may
        /// not exist yet and the caller must create it.
        /// </summary>
        public static Java.IO.File GetExternalStoragePublicDirectory(string type)
        {
            string path = System.IO.Path.Combine(ExternalStorageDirectory.AbsolutePath, type ?? string.Empty);
            System.IO.Directory.CreateDirectory(path);
            return new Java.IO.File(path);
        }
    }

    public class FileUriExposedException : Java.Lang.RuntimeException
    {
        public FileUriExposedException() { }
        public FileUriExposedException(string message) : base(message) { }
    }

    public sealed class Looper : Java.Lang.Object
    {
        private static readonly Looper sMain = new Looper();

        private Looper()
        {
        }

        public static Looper MainLooper { get { return sMain; } }

        /// <summary>
        /// Any thread other than the UI thread gets null here, where Android gives such a thread
        /// its own looper once it has prepared one.
        /// </summary>
        public static Looper MyLooper() { return UiLoop.IsUiThread ? sMain : null; }
    }

    /// <summary>Posts work to the UI thread's queue.</summary>
    public class Handler : Java.Lang.Object
    {
        public Handler()
        {
        }

        /// <summary>
        /// The looper is ignored, so work always goes to the UI queue, unlike Android, which runs
        /// it on the given looper's thread.
        /// </summary>
        public Handler(Looper looper)
        {
        }

        public Looper Looper { get { return Looper.MainLooper; } }

        public bool Post(Action action) { UiLoop.Post(action, 0, this); return true; }

        public bool Post(Java.Lang.IRunnable r) { UiLoop.Post(ToAction(r), 0, this); return true; }

        public bool PostDelayed(Action action, long delayMillis) { UiLoop.Post(action, delayMillis, this); return true; }

        public bool PostDelayed(Java.Lang.IRunnable r, long delayMillis) { UiLoop.Post(ToAction(r), delayMillis, this); return true; }

        public void RemoveCallbacks(Action action) { UiLoop.Remove(action); }

        /// <summary>
        /// The token is ignored here, while Android with a non-null token removes only the
        /// callbacks and messages that carry that token.
        /// </summary>
        public void RemoveCallbacksAndMessages(Java.Lang.Object token) { UiLoop.RemoveToken(this); }

        private readonly Dictionary<Java.Lang.IRunnable, Action> mRunnables = new Dictionary<Java.Lang.IRunnable, Action>();

        private Action ToAction(Java.Lang.IRunnable r)
        {
            if (r == null) return null;
            Action action;
            lock (mRunnables)
            {
                if (!mRunnables.TryGetValue(r, out action))
                {
                    action = r.Run;
                    mRunnables[r] = action;
                }
            }
            return action;
        }

        public void RemoveCallbacks(Java.Lang.IRunnable r)
        {
            if (r == null) return;
            lock (mRunnables)
            {
                Action action;
                if (mRunnables.TryGetValue(r, out action)) UiLoop.Remove(action);
            }
        }
    }
}
