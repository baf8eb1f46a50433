// Stand-in for the Android host API (Mono.Android, Android.Content.PM and Android.Net): only the members this app calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Mcc = 1,
        Mnc = 2,
        Locale = 4,
        Touchscreen = 8,
        Keyboard = 16,
        KeyboardHidden = 32,
        Navigation = 64,
        Orientation = 128,
        ScreenLayout = 256,
        UiMode = 512,
        ScreenSize = 1024,
        SmallestScreenSize = 2048,
        LayoutDirection = 8192,
        FontScale = 1073741824,
    }

    [Flags]
    public enum PackageInfoFlags
    {
        Activities = 1,
        MatchDefaultOnly = 65536,
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0,
    }

    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1,
        User = 2,
        Behind = 3,
        Sensor = 4,
        Nosensor = 5,
        SensorLandscape = 6,
        SensorPortrait = 7,
        ReverseLandscape = 8,
        ReversePortrait = 9,
        FullSensor = 10,
        Locked = 14,
    }

    public class ActivityInfo : Java.Lang.Object
    {
        public string Name { get; set; }
        public string PackageName { get; set; }
    }

    public class ResolveInfo : Java.Lang.Object
    {
        public ActivityInfo ActivityInfo { get; set; }
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public string VersionName { get; set; }
        public int VersionCode { get; set; }
    }

    /// <summary>Answers from the activities that the app's parts declare.</summary>
    public class PackageManager : Java.Lang.Object
    {
        internal static readonly PackageManager Instance = new PackageManager();

        public IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags)
        {
            Type type = Android.App.ActivityStack.Resolve(intent, false);
            if (type == null && intent.Action == Android.Provider.MediaStore.ActionImageCapture)
            {
                // The device's camera app (the host plays it: AndroidHost.AnswerExternal).
                return new List<ResolveInfo> { new ResolveInfo { ActivityInfo = new ActivityInfo { Name = "com.android.camera.Camera", PackageName = "com.android.camera" } } };
            }
            if (type == null) return new List<ResolveInfo>();
            return new List<ResolveInfo>
            {
                new ResolveInfo { ActivityInfo = new ActivityInfo { Name = new Java.Lang.Class(type).Name, PackageName = Android.App.AndroidHost.PackageName } },
            };
        }

        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            // Every package name gets this app's own version here; Android throws
            // NameNotFoundException for a package that is not installed.
            return new PackageInfo { PackageName = packageName, VersionName = Android.App.AndroidHost.VersionName, VersionCode = Android.App.AndroidHost.VersionCode };
        }

        public Permission CheckPermission(string permName, string pkgName)
        {
            // Always Granted whatever the permission or package; Android returns Denied for a
            // permission the package has not been given.
            return Permission.Granted;
        }
    }
}

namespace Android.Net
{
    /// <summary>A URI (file, content, http, mailto...).</summary>
    public sealed class Uri : Java.Lang.Object, Android.OS.IParcelable
    {
        private readonly string mText;

        private Uri(string text)
        {
            mText = text;
        }

        public static Uri Parse(string uriString)
        {
            // A null string gives null here, where Android's Uri.parse throws
            // NullPointerException.
            return uriString == null ? null : new Uri(uriString);
        }

        public static Uri FromFile(Java.IO.File file)
        {
            return new Uri("file://" + file.AbsolutePath);
        }

        public static Uri FromParts(string scheme, string ssp, string fragment)
        {
            return new Uri(scheme + ":" + ssp + (fragment != null ? "#" + fragment : string.Empty));
        }

        public string Scheme
        {
            get
            {
                int colon = mText.IndexOf(':');
                return colon > 0 ? mText.Substring(0, colon) : null;
            }
        }

        public string Path
        {
            get
            {
                System.Uri parsed;
                if (System.Uri.TryCreate(mText, UriKind.Absolute, out parsed))
                {
                    return parsed.IsFile ? parsed.LocalPath : parsed.AbsolutePath;
                }
                return mText;
            }
        }

        public string Host
        {
            get
            {
                System.Uri parsed;
                return System.Uri.TryCreate(mText, UriKind.Absolute, out parsed) ? parsed.Host : null;
            }
        }

        public string GetQueryParameter(string key)
        {
            int question = mText.IndexOf('?');
            if (question < 0) return null;
            // The fragment is not cut off, so in "x:?a=1#top" key "a" gives "1#top"; Android
            // leaves the fragment out of query values.
            foreach (string pair in mText.Substring(question + 1).Split('&'))
            {
                string[] parts = pair.Split(new[] { '=' }, 2);
                if (System.Uri.UnescapeDataString(parts[0]) == key) return parts.Length > 1 ? System.Uri.UnescapeDataString(parts[1]) : string.Empty;
            }
            return null;
        }

        public override string ToString() { return mText; }

        public override bool Equals(object obj) { return obj is Uri && ((Uri)obj).mText == mText; }

        public override int GetHashCode() { return mText.GetHashCode(); }
    }
}
