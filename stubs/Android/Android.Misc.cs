// Stand-in for the Android host API (Mono.Android: Webkit, Animation, Views.Animations, Views.InputMethods, Media, Provider, Transitions): only the members this app calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Webkit
{
    /// <summary>A web view: keeps what it was asked to show.</summary>
    public class WebView : Android.Widget.AbsoluteLayout
    {
        private readonly WebSettings mSettings = new WebSettings();

        public WebView(Context context) : base(context) { }
        public WebView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public WebSettings Settings { get { return mSettings; } }

        internal string Data { get; private set; }

        public string Url { get; private set; }

        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl)
        {
            Url = baseUrl;
            Data = data;
        }

        public void LoadData(string data, string mimeType, string encoding)
        {
            Data = data;
        }

        public void LoadUrl(string url)
        {
            Url = url;
            Data = null;
        }
    }

    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }
        public string DefaultTextEncodingName { get; set; }
        public bool BuiltInZoomControls { get; set; }
        public bool LoadWithOverviewMode { get; set; }
        public bool UseWideViewPort { get; set; }
    }
}

namespace Android.Animation
{
    public abstract class Animator : Java.Lang.Object
    {
        public virtual void Start() { }
        public virtual void Cancel() { }
        public virtual Animator SetDuration(long duration) { return this; }
    }

    public class ValueAnimator : Animator
    {
    }

    /// <summary>Animates a property: its final value is set when started.</summary>
    public sealed class ObjectAnimator : ValueAnimator
    {
        private readonly Java.Lang.Object mTarget;
        private readonly string mProperty;
        private readonly int[] mValues;

        private ObjectAnimator(Java.Lang.Object target, string propertyName, int[] values)
        {
            mTarget = target;
            mProperty = propertyName;
            mValues = values;
        }

        public static ObjectAnimator OfInt(Java.Lang.Object target, string propertyName, params int[] values)
        {
            return new ObjectAnimator(target, propertyName, values);
        }

        public override Animator SetDuration(long duration) { return this; }

        public override void Start()
        {
            if (mValues == null || mValues.Length == 0) return;
            int value = mValues[mValues.Length - 1];
            View view = mTarget as View;
            if (view == null) return;
            // Only scrollX and scrollY are applied, and any other property name does nothing here,
            // unlike Android, which calls the setter named by the property.
            switch (mProperty)
            {
                case "scrollX": view.ScrollTo(value, view.ScrollY); break;
                case "scrollY": view.ScrollTo(view.ScrollX, value); break;
            }
        }
    }
}

namespace Android.Views.Animations
{
    public enum Dimension
    {
        Absolute = 0,
        RelativeToSelf = 1,
        RelativeToParent = 2,
    }

    public interface IInterpolator : IJavaObject
    {
    }

    public class LinearInterpolator : Java.Lang.Object, IInterpolator
    {
    }

    /// <summary>An animation: kept on the view that runs it, nothing moves.</summary>
    public class Animation : Java.Lang.Object
    {
        public const int Infinite = -1;

        public long Duration { get; set; }
        public int RepeatCount { get; set; }
        public IInterpolator Interpolator { get; set; }
        public bool FillAfter { get; set; }
        public void Reset() { }
        public void Cancel() { }
    }

    public class RotateAnimation : Animation
    {
        public RotateAnimation(float fromDegrees, float toDegrees) { }
        public RotateAnimation(float fromDegrees, float toDegrees, Dimension pivotXType, float pivotXValue, Dimension pivotYType, float pivotYValue) { }
    }

    public class AnimationUtils : Java.Lang.Object
    {
        /// <summary>The animation resource must exist (anim/ folder), as on a device.</summary>
        public static Animation LoadAnimation(Context context, int id)
        {
            if (AppResources.GetName(id) == null) throw new Android.Content.Res.Resources.NotFoundException("Resource ID #0x" + id.ToString("x"));
            return new Animation();
        }
    }
}

namespace Android.Views.InputMethods
{
    [Flags]
    public enum HideSoftInputFlags
    {
        None = 0,
        ImplicitOnly = 1,
        NotAlways = 2,
    }

    [Flags]
    public enum ShowFlags
    {
        None = 0,
        Implicit = 1,
        Forced = 2,
    }

    public enum ImeAction
    {
        Unspecified = 0,
        None = 1,
        Go = 2,
        Search = 3,
        Send = 4,
        Next = 5,
        Done = 6,
        Previous = 7,
    }

    /// <summary>The soft keyboard: only whether it is shown.</summary>
    public sealed class InputMethodManager : Java.Lang.Object
    {
        internal static readonly InputMethodManager Instance = new InputMethodManager();

        private InputMethodManager()
        {
        }

        internal bool KeyboardShown { get; private set; }

        public bool ShowSoftInput(View view, ShowFlags flags)
        {
            KeyboardShown = true;
            return true;
        }

        public bool HideSoftInputFromWindow(Android.OS.IBinder windowToken, HideSoftInputFlags flags)
        {
            KeyboardShown = false;
            return true;
        }

        public void ToggleSoftInput(ShowFlags showFlags, HideSoftInputFlags hideFlags)
        {
            KeyboardShown = !KeyboardShown;
        }

        /// <summary>
        /// This follows KeyboardShown, unlike Android, where IsActive reports whether a view is the
        /// input method's target rather than whether the keyboard is visible.
        /// </summary>
        public bool IsActive { get { return KeyboardShown; } }
    }
}

namespace Android.Media
{
    public class ThumbnailUtils : Java.Lang.Object
    {
        /// <summary>A bitmap of exactly the given size (centre-cropped and scaled on a device).</summary>
        public static Android.Graphics.Bitmap ExtractThumbnail(Android.Graphics.Bitmap source, int width, int height)
        {
            if (source == null) return null;
            return Android.Graphics.Bitmap.CreateScaledBitmap(source, width, height, true);
        }
    }

    public enum Orientation
    {
        Undefined = 0,
        Normal = 1,
        FlipHorizontal = 2,
        Rotate180 = 3,
        FlipVertical = 4,
        Transpose = 5,
        Rotate90 = 6,
        Transverse = 7,
        Rotate270 = 8,
    }

    /// <summary>Image metadata: attributes set here are kept in a side file beside the image.</summary>
    public class ExifInterface : Java.Lang.Object
    {
        public const string TagOrientation = "Orientation";

        private readonly string mPath;
        private readonly Dictionary<string, string> mAttributes = new Dictionary<string, string>();

        public ExifInterface(string filename)
        {
            if (filename == null) throw new ArgumentNullException("filename");
            mPath = filename;
            string side = SidePath;
            // A missing side file just leaves no attributes, and the image file itself is never
            // opened, unlike Android, which throws when the image file cannot be read.
            if (File.Exists(side))
            {
                foreach (string line in File.ReadAllLines(side))
                {
                    int equals = line.IndexOf('=');
                    if (equals > 0) mAttributes[line.Substring(0, equals)] = line.Substring(equals + 1);
                }
            }
        }

        private string SidePath { get { return mPath + ".exif"; } }

        public string GetAttribute(string tag)
        {
            string value;
            return mAttributes.TryGetValue(tag, out value) ? value : null;
        }

        public int GetAttributeInt(string tag, int defaultValue)
        {
            int value;
            string text = GetAttribute(tag);
            return text != null && int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        public void SetAttribute(string tag, string value)
        {
            if (value == null) mAttributes.Remove(tag); else mAttributes[tag] = value;
        }

        public void SaveAttributes()
        {
            var lines = new List<string>();
            foreach (var entry in mAttributes) lines.Add(entry.Key + "=" + entry.Value);
            File.WriteAllLines(SidePath, lines);
        }
    }
}

namespace Android.Provider
{
    public sealed class MediaStore : Java.Lang.Object
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
        public const string ExtraOutput = "output";
    }

    public sealed class Settings : Java.Lang.Object
    {
        public sealed class Secure : Java.Lang.Object
        {
            public const string AndroidId = "android_id";

            /// <summary>The device's settings: the Android id is a fixed value of this host.</summary>
            public static string GetString(ContentResolver resolver, string name)
            {
                return name == AndroidId ? Android.App.AndroidHost.DeviceId : null;
            }
        }
    }
}

namespace Android.Transitions
{
    public abstract class Transition : Java.Lang.Object
    {
    }

    public abstract class Visibility : Transition
    {
    }

    public class Slide : Visibility
    {
        public Slide() { }
        public Slide(GravityFlags slideEdge) { SlideEdge = slideEdge; }
        public GravityFlags SlideEdge { get; set; }
    }
}
