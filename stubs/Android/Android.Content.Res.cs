// Stand-in for the Android host API (Mono.Android, Android.Content.Res): only the members this app calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Android.Runtime;
using Android.Util;

namespace Android.Content.Res
{
    /// <summary>The app's assets: files under the assets folder that the host sets.</summary>
    public sealed class AssetManager : Java.Lang.Object
    {
        internal static readonly AssetManager Instance = new AssetManager();

        private AssetManager()
        {
        }

        private static string FullPath(string fileName)
        {
            string root = Android.App.AndroidHost.AssetsDirectory;
            if (root == null) throw new Java.IO.FileNotFoundException(fileName + " (no assets folder set)");
            return Path.Combine(root, (fileName ?? string.Empty).Replace('/', Path.DirectorySeparatorChar));
        }

        public Stream Open(string fileName)
        {
            string path = FullPath(fileName);
            if (!File.Exists(path)) throw new Java.IO.FileNotFoundException(fileName);
            return File.OpenRead(path);
        }

        public Stream Open(string fileName, Access accessMode)
        {
            return Open(fileName);
        }

        public string[] List(string path)
        {
            string full = FullPath(path);
            if (!Directory.Exists(full)) return new string[0];
            return Directory.GetFileSystemEntries(full).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }

        public enum Access
        {
            Unknown = 0,
            Random = 1,
            Streaming = 2,
            Buffer = 3,
        }
    }

    public class ColorStateList : Java.Lang.Object
    {
        private readonly int[] mColors;

        internal ColorStateList(int[] colors, int defaultColor)
        {
            mColors = colors ?? new int[0];
            DefaultColor = defaultColor;
        }

        public int DefaultColor { get; private set; }

        public bool IsStateful { get { return mColors.Length > 1; } }

        public int GetColorForState(int[] stateSet, int defaultColor)
        {
            // Gives DefaultColor whatever the state set, and ignores the defaultColor argument;
            // Android picks the color of the first item whose states match, and that argument
            // where none matches.
            return DefaultColor;
        }

        public static ColorStateList ValueOf(Android.Graphics.Color color)
        {
            return new ColorStateList(new[] { color.ToArgb() }, color.ToArgb());
        }

        internal static ColorStateList FromResource(int id)
        {
            string kind, name;
            XElement value = AppResources.GetValue(id, out kind, out name);
            int color;
            if (value != null && AppResources.TryParseColor(value.Value, out color)) return new ColorStateList(new[] { color }, color);
            if (name != null)
            {
                XDocument selector = AppResources.LoadXml("color", name) ?? AppResources.LoadXml("drawable", name);
                int[] colors;
                int defaultColor;
                if (selector != null && AppResources.TryParseColorStateList(selector, out colors, out defaultColor)) return new ColorStateList(colors, defaultColor);
            }
            if (name != null && AppResources.TryParseColor("@" + (kind ?? "color") + "/" + name, out color)) return new ColorStateList(new[] { color }, color);
            return null;
        }
    }

    public enum Orientation
    {
        Undefined = 0,
        Portrait = 1,
        Landscape = 2,
    }

    public class Configuration : Java.Lang.Object
    {
        public Configuration()
        {
            Orientation = Orientation.Portrait;
            Locale = Java.Util.Locale.Default;
        }

        /// <summary>
        /// Copies only orientation and locale; Android's copy constructor copies every field of the
        /// configuration.
        /// </summary>
        public Configuration(Configuration o)
        {
            Orientation = o.Orientation;
            Locale = o.Locale;
        }

        public Orientation Orientation { get; set; }

        public Java.Util.Locale Locale { get; set; }

        public int ScreenWidthDp { get { return (int)(DisplayMetrics.Device.WidthPixels / DisplayMetrics.DeviceDensity); } }

        public int ScreenHeightDp { get { return (int)(DisplayMetrics.Device.HeightPixels / DisplayMetrics.DeviceDensity); } }
    }

    /// <summary>The app's resources: values written in the parts' values/*.xml, plain defaults otherwise.</summary>
    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources App = new Resources();

        private readonly Configuration mConfiguration = new Configuration();

        internal Resources()
        {
        }

        /// <summary>
        /// Gives the app's resources here; Android's Resources.System holds only platform
        /// resources, with none of the app's.
        /// </summary>
        public static Resources System { get { return App; } }

        public Configuration Configuration { get { return mConfiguration; } }

        public DisplayMetrics DisplayMetrics { get { return DisplayMetrics.Device; } }

        /// <summary>
        /// Only orientation and locale are taken and metrics is ignored; Android applies the whole
        /// configuration and the given display metrics.
        /// </summary>
        public void UpdateConfiguration(Configuration config, DisplayMetrics metrics)
        {
            if (config == null) return;
            mConfiguration.Orientation = config.Orientation;
            mConfiguration.Locale = config.Locale;
        }

        /// <summary>The id of a named resource, or 0 (platform resources: only those the stand-in knows).</summary>
        public int GetIdentifier(string name, string defType, string defPackage)
        {
            if (string.IsNullOrEmpty(name)) return 0;
            string kind = defType, entry = name;
            int colon = name.IndexOf(':');
            string package = defPackage;
            if (colon >= 0)
            {
                package = name.Substring(0, colon);
                entry = name.Substring(colon + 1);
            }
            int slash = entry.IndexOf('/');
            if (slash >= 0)
            {
                kind = entry.Substring(0, slash);
                entry = entry.Substring(slash + 1);
            }
            if (kind == null) return 0;
            if (package == "android") return FrameworkResources.GetId(kind, entry);
            return AppResources.GetId(kind, entry, false);
        }

        public string GetResourceEntryName(int resid)
        {
            string name = AppResources.GetName(resid);
            if (name == null) throw new NotFoundException("Unable to find resource ID #0x" + resid.ToString("x"));
            return name.StartsWith("android:") ? name.Substring(8) : name;
        }

        public string GetResourceName(int resid)
        {
            string kind;
            string name = AppResources.GetName(resid, out kind);
            if (name == null) throw new NotFoundException("Unable to find resource ID #0x" + resid.ToString("x"));
            return name.StartsWith("android:") ? "android:" + kind + "/" + name.Substring(8) : Android.App.AndroidHost.PackageName + ":" + kind + "/" + name;
        }

        public string GetString(int id)
        {
            string text = AppResources.GetString(id);
            if (text == null)
            {
                string name = AppResources.GetName(id);
                if (name == null) throw new NotFoundException("String resource ID #0x" + id.ToString("x"));
                // A string no part writes reads as its name.
                return name;
            }
            return text;
        }

        public string GetString(int id, params Java.Lang.Object[] formatArgs)
        {
            return JavaFormat(GetString(id), formatArgs);
        }

        public Java.Lang.ICharSequence GetText(int id)
        {
            return new Java.Lang.String(GetString(id));
        }

        public string[] GetStringArray(int id)
        {
            string kind, name;
            XElement element = AppResources.GetValue(id, out kind, out name);
            if (element == null) throw new NotFoundException("Array resource ID #0x" + id.ToString("x"));
            return element.Elements().Select(e => AppResources.ResolveString(AppResources.UnescapeString(e.Value))).ToArray();
        }

        /// <summary>Converts a Java format string (%s, %d, %1$s, %.2f) to .NET and applies it.</summary>
        internal static string JavaFormat(string format, Java.Lang.Object[] args)
        {
            if (format == null || args == null || args.Length == 0) return format;
            int next = 0;
            // Width and flags are matched but dropped, so "%05d" with 7 gives "7" rather than
            // "00007", and conversions other than d and f, such as x, print the value's plain text
            // rather than Java's form.
            return Regex.Replace(format, @"%(?:(\d+)\$)?([-#+ 0,(]*)(\d+)?(?:\.(\d+))?([a-zA-Z%])", m =>
            {
                char conversion = m.Groups[5].Value[0];
                if (conversion == '%') return "%";
                if (conversion == 'n') return "\n";
                int index = m.Groups[1].Success ? int.Parse(m.Groups[1].Value) - 1 : next++;
                if (index < 0 || index >= args.Length) return m.Value;
                object value = Unbox(args[index]);
                switch (char.ToLowerInvariant(conversion))
                {
                    case 'd':
                        return Convert.ToInt64(value, CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture);
                    case 'f':
                        int precision = m.Groups[4].Success ? int.Parse(m.Groups[4].Value) : 6;
                        return Convert.ToDouble(value, CultureInfo.InvariantCulture).ToString("F" + precision, CultureInfo.CurrentCulture);
                    default:
                        return Convert.ToString(value, CultureInfo.CurrentCulture);
                }
            });
        }

        private static object Unbox(Java.Lang.Object value)
        {
            var boxed = value as Java.Lang.IBoxed;
            return boxed != null ? boxed.Value : value;
        }

        public int GetColor(int id)
        {
            return GetColor(id, null);
        }

        /// <summary>A color written in colors.xml (or color/*.xml); black where none is written.</summary>
        public int GetColor(int id, Theme theme)
        {
            ColorStateList list = ColorStateList.FromResource(id);
            if (list != null) return list.DefaultColor;
            if (AppResources.GetName(id) == null) throw new NotFoundException("Color resource ID #0x" + id.ToString("x"));
            return Android.Graphics.Color.Black;
        }

        public ColorStateList GetColorStateList(int id)
        {
            return GetColorStateList(id, null);
        }

        public ColorStateList GetColorStateList(int id, Theme theme)
        {
            ColorStateList list = ColorStateList.FromResource(id);
            if (list != null) return list;
            if (AppResources.GetName(id) == null) throw new NotFoundException("Color resource ID #0x" + id.ToString("x"));
            return ColorStateList.ValueOf(Android.Graphics.Color.Black);
        }

        /// <summary>A dimension written in dimens.xml, in pixels; 0 where none is written.</summary>
        public float GetDimension(int id)
        {
            string kind, name;
            XElement element = AppResources.GetValue(id, out kind, out name);
            if (name == null) throw new NotFoundException("Dimension resource ID #0x" + id.ToString("x"));
            float pixels;
            return element != null && AppResources.TryParseDimension(element.Value, out pixels) ? pixels : 0f;
        }

        public int GetDimensionPixelSize(int id)
        {
            float value = GetDimension(id);
            // Adding 0.5 then truncating rounds negatives toward zero, so -2.7 gives -2 and -0.3
            // gives 0, where Android gives -3 and -1.
            int size = (int)(value + 0.5f);
            return size == 0 && value > 0 ? 1 : size;
        }

        public int GetDimensionPixelOffset(int id)
        {
            return (int)GetDimension(id);
        }

        public int GetInteger(int id)
        {
            string kind, name;
            XElement element = AppResources.GetValue(id, out kind, out name);
            int value;
            if (element != null && AppResources.TryParseInt(element.Value, out value)) return value;
            if (name == null) throw new NotFoundException("Integer resource ID #0x" + id.ToString("x"));
            return 0;
        }

        public bool GetBoolean(int id)
        {
            string kind, name;
            XElement element = AppResources.GetValue(id, out kind, out name);
            bool value;
            if (element != null && AppResources.TryParseBool(element.Value, out value)) return value;
            if (name == null) throw new NotFoundException("Boolean resource ID #0x" + id.ToString("x"));
            return false;
        }

        public Android.Graphics.Drawables.Drawable GetDrawable(int id)
        {
            return GetDrawable(id, null);
        }

        public Android.Graphics.Drawables.Drawable GetDrawable(int id, Theme theme)
        {
            if (id == 0) throw new NotFoundException("Resource ID #0x0");
            return Android.Graphics.Drawables.Drawable.FromResource(id);
        }

        public class NotFoundException : Java.Lang.RuntimeException
        {
            public NotFoundException() { }
            public NotFoundException(string name) : base(name) { }
        }

        /// <summary>A context's theme: the style named by its activity or application.</summary>
        public sealed class Theme : Java.Lang.Object
        {
            private readonly Context mContext;

            internal Theme(Context context)
            {
                mContext = context;
            }

            internal string StyleName { get { return mContext == null ? null : mContext.ThemeName; } }

            public TypedArray ObtainStyledAttributes(int[] attrs)
            {
                return new TypedArray(null, attrs, null, StyleName);
            }

            public TypedArray ObtainStyledAttributes(int resid, int[] attrs)
            {
                return new TypedArray(null, attrs, StyleNameOf(resid), StyleName);
            }

            public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes)
            {
                string defaultStyle = StyleNameOf(defStyleRes);
                if (defStyleAttr != 0)
                {
                    // The theme may name a style for this kind of view (e.g. appTextViewStyle).
                    string attribute = AppResources.GetName(defStyleAttr);
                    string fromTheme = attribute == null ? null : AppResources.GetStyleItem(StyleName, attribute);
                    string kind, name;
                    bool framework;
                    if (fromTheme != null && AppResources.TryParseReference(fromTheme, out kind, out name, out framework) && !framework) defaultStyle = name;
                }
                return new TypedArray(set, attrs, defaultStyle, StyleName);
            }

            private static string StyleNameOf(int resid)
            {
                if (resid == 0) return null;
                string kind;
                string name = AppResources.GetName(resid, out kind);
                return kind == "style" ? name : null;
            }

            public bool ResolveAttribute(int resid, TypedValue outValue, bool resolveRefs)
            {
                string name = AppResources.GetName(resid);
                if (name == null) return false;
                // resolveRefs is not read here; Android with resolveRefs true follows resource
                // references on to their final value.
                string value = AppResources.GetStyleItem(StyleName, name);
                if (value == null && name.StartsWith("android:")) value = AppResources.GetStyleItem(StyleName, name.Substring(8));
                if (value == null) value = FrameworkThemeDefault(name);
                if (value == null) return false;
                outValue.Set(value);
                return true;
            }

            /// <summary>What the platform theme gives where the app's theme says nothing.</summary>
            internal static string FrameworkThemeDefault(string name)
            {
                switch (name)
                {
                    // Only these two platform attributes have a default here; the platform theme
                    // defines many more, so any other name gives null.
                    case "android:actionBarSize": return "56dp";
                    case "android:listDivider": return "#1F000000";
                    default: return null;
                }
            }
        }
    }

    /// <summary>Attribute values for a view: from its XML attributes, then its style, then the default style.</summary>
    public class TypedArray : Java.Lang.Object
    {
        private readonly IAttributeSet mSet;
        private readonly int[] mAttrs;
        private readonly string mDefaultStyle;
        private readonly string mTheme;
        private readonly AppResources.StyleableInfo mStyleable;

        internal TypedArray(IAttributeSet set, int[] attrs, string defaultStyle, string theme)
        {
            mSet = set;
            mAttrs = attrs ?? new int[0];
            mDefaultStyle = defaultStyle;
            mTheme = theme;
            mStyleable = AppResources.GetStyleable(attrs);
        }

        public int Length() { return mAttrs.Length; }

        /// <summary>The attribute name at an index: "android:x" for platform attributes.</summary>
        private string AttributeName(int index)
        {
            string name;
            if (mStyleable != null && mStyleable.AttributeNames.TryGetValue(index, out name))
            {
                if (name.StartsWith("android_")) return "android:" + name.Substring(8);
                return name;
            }
            if (index < 0 || index >= mAttrs.Length) return null;
            return AppResources.GetName(mAttrs[index]);
        }

        internal string RawValue(int index)
        {
            string name = AttributeName(index);
            if (name == null) return null;
            var xml = mSet as XmlAttributeSet;
            string value = null;
            if (xml != null)
            {
                value = xml.Get(name);
                if (value == null && xml.Style != null) value = AppResources.GetStyleItem(xml.Style, name);
            }
            if (value == null && mDefaultStyle != null) value = AppResources.GetStyleItem(mDefaultStyle, name);
            // Last, the theme, and what the platform theme gives.
            if (value == null && xml == null && mDefaultStyle == null && mTheme != null) value = AppResources.GetStyleItem(mTheme, name);
            if (value == null && xml == null && mDefaultStyle == null) value = Resources.Theme.FrameworkThemeDefault(name);
            if (value != null && value.StartsWith("?"))
            {
                string kind, attribute;
                bool framework;
                if (AppResources.TryParseReference(value, out kind, out attribute, out framework))
                {
                    value = AppResources.GetStyleItem(mTheme, framework ? "android:" + attribute : attribute);
                }
            }
            if (value == "@null") return null;
            return value;
        }

        public bool HasValue(int index) { return RawValue(index) != null; }

        public int IndexCount { get { return Enumerable.Range(0, mAttrs.Length).Count(HasValue); } }

        public int GetIndex(int at) { return Enumerable.Range(0, mAttrs.Length).Where(HasValue).ElementAt(at); }

        public bool GetBoolean(int index, bool defValue)
        {
            bool value;
            return AppResources.TryParseBool(RawValue(index), out value) ? value : defValue;
        }

        public int GetInt(int index, int defValue)
        {
            string raw = RawValue(index);
            int value;
            if (AppResources.TryParseInt(raw, out value)) return value;
            int flags;
            if (raw != null && TryParseEnumFlags(raw, out flags)) return flags;
            return defValue;
        }

        public int GetInteger(int index, int defValue)
        {
            return GetInt(index, defValue);
        }

        public float GetFloat(int index, float defValue)
        {
            float value;
            string raw = RawValue(index);
            return raw != null && float.TryParse(raw, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defValue;
        }

        public Android.Graphics.Color GetColor(int index, int defValue)
        {
            int value;
            return new Android.Graphics.Color(AppResources.TryParseColor(RawValue(index), out value) ? value : defValue);
        }

        public ColorStateList GetColorStateList(int index)
        {
            string raw = RawValue(index);
            if (raw == null) return null;
            int id = AppResources.ResolveResourceId(raw);
            if (id != 0)
            {
                ColorStateList list = ColorStateList.FromResource(id);
                if (list != null) return list;
            }
            int color;
            return AppResources.TryParseColor(raw, out color) ? new ColorStateList(new[] { color }, color) : null;
        }

        public float GetDimension(int index, float defValue)
        {
            float value;
            return AppResources.TryParseDimension(RawValue(index), out value) ? value : defValue;
        }

        public int GetDimensionPixelSize(int index, int defValue)
        {
            float value;
            // No minimum of one pixel here, so 0.3 gives 0 where Android's getDimensionPixelSize
            // gives 1 for a non-zero size.
            return AppResources.TryParseDimension(RawValue(index), out value) ? (int)(value + 0.5f) : defValue;
        }

        public int GetDimensionPixelOffset(int index, int defValue)
        {
            float value;
            return AppResources.TryParseDimension(RawValue(index), out value) ? (int)value : defValue;
        }

        public int GetLayoutDimension(int index, int defValue)
        {
            string raw = RawValue(index);
            if (raw == "match_parent" || raw == "fill_parent") return Android.Views.ViewGroup.LayoutParams.MatchParent;
            if (raw == "wrap_content") return Android.Views.ViewGroup.LayoutParams.WrapContent;
            return GetDimensionPixelSize(index, defValue);
        }

        public int GetResourceId(int index, int defValue)
        {
            int id = AppResources.ResolveResourceId(RawValue(index));
            return id != 0 ? id : defValue;
        }

        public Android.Graphics.Drawables.Drawable GetDrawable(int index)
        {
            string raw = RawValue(index);
            if (raw == null) return null;
            int color;
            string kind, name;
            bool framework;
            if (AppResources.TryParseReference(raw, out kind, out name, out framework) && kind == "color" || raw.StartsWith("#"))
            {
                if (AppResources.TryParseColor(raw, out color)) return new Android.Graphics.Drawables.ColorDrawable(new Android.Graphics.Color(color));
            }
            int id = AppResources.ResolveResourceId(raw);
            return id == 0 ? null : Android.Graphics.Drawables.Drawable.FromResource(id);
        }

        public string GetString(int index)
        {
            return AppResources.ResolveString(RawValue(index));
        }

        public string GetText(int index)
        {
            return GetString(index);
        }

        public Java.Lang.ICharSequence GetTextFormatted(int index)
        {
            string text = GetString(index);
            return text == null ? null : new Java.Lang.String(text);
        }

        /// <summary>
        /// Does nothing, so the array can still be read afterwards and a second call does not
        /// throw; Android returns it to a pool and throws RuntimeException on a second Recycle.
        /// </summary>
        public void Recycle()
        {
        }

        // textStyle="bold|italic" and the like.
        private static bool TryParseEnumFlags(string raw, out int value)
        {
            value = 0;
            foreach (string part in raw.Split('|').Select(p => p.Trim()))
            {
                switch (part)
                {
                    case "normal": break;
                    case "bold": value |= (int)Android.Graphics.TypefaceStyle.Bold; break;
                    case "italic": value |= (int)Android.Graphics.TypefaceStyle.Italic; break;
                    case "visible": break;
                    case "invisible": value |= (int)Android.Views.ViewStates.Invisible; break;
                    case "gone": value |= (int)Android.Views.ViewStates.Gone; break;
                    case "horizontal": break;
                    case "vertical": value |= (int)Android.Widget.Orientation.Vertical; break;
                    // Any word outside this list makes the whole value fail, so GetInt falls back
                    // to its default; Android knows every enum and flag name that the attribute
                    // declares.
                    default: return false;
                }
            }
            return true;
        }
    }
}
