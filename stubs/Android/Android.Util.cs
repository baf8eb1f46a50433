// Stand-in for the Android host API (Mono.Android, Android.Util): only the members this app calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Runtime;

namespace Android.Util
{
    public enum DisplayMetricsDensity
    {
        Low = 120,
        Medium = 160,
        High = 240,
        Xhigh = 320,
        Xxhigh = 480,
        Xxxhigh = 640,
    }

    /// <summary>The screen: a fixed 1080x1920 phone at 480 dpi (density 3).</summary>
    public class DisplayMetrics : Java.Lang.Object
    {
        internal const float DeviceDensity = 3f;
        internal const float DeviceDpi = 480f;

        internal static DisplayMetrics Device
        {
            get
            {
                var metrics = new DisplayMetrics();
                metrics.SetToDefaults();
                bool landscape = Android.Content.Res.Resources.App.Configuration.Orientation == Android.Content.Res.Orientation.Landscape;
                metrics.WidthPixels = landscape ? 1920 : 1080;
                metrics.HeightPixels = landscape ? 1080 : 1920;
                return metrics;
            }
        }

        public DisplayMetrics()
        {
        }

        /// <summary>
        /// Width and height are kept as they were, unlike Android, which resets them to zero here.
        /// </summary>
        public void SetToDefaults()
        {
            Density = DeviceDensity;
            ScaledDensity = DeviceDensity;
            DensityDpi = DisplayMetricsDensity.Xxhigh;
            Xdpi = DeviceDpi;
            Ydpi = DeviceDpi;
        }

        internal void CopyFrom(DisplayMetrics o)
        {
            Density = o.Density;
            ScaledDensity = o.ScaledDensity;
            DensityDpi = o.DensityDpi;
            Xdpi = o.Xdpi;
            Ydpi = o.Ydpi;
            WidthPixels = o.WidthPixels;
            HeightPixels = o.HeightPixels;
        }

        public float Density { get; set; }
        public float ScaledDensity { get; set; }
        public DisplayMetricsDensity DensityDpi { get; set; }
        public float Xdpi { get; set; }
        public float Ydpi { get; set; }
        public int WidthPixels { get; set; }
        public int HeightPixels { get; set; }
    }

    public interface IAttributeSet : IJavaObject
    {
        int AttributeCount { get; }
        string GetAttributeName(int index);
        string GetAttributeValue(int index);
        string GetAttributeValue(string namespaceUri, string name);
        string IdAttribute { get; }
        string ClassAttribute { get; }
        int StyleAttribute { get; }
    }

    /// <summary>The attributes of one element of a layout file.</summary>
    internal sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
    {
        private readonly List<KeyValuePair<string, string>> mAttributes = new List<KeyValuePair<string, string>>();
        private readonly List<KeyValuePair<XName, string>> mRaw = new List<KeyValuePair<XName, string>>();

        internal XmlAttributeSet(XElement element)
        {
            foreach (XAttribute attribute in element.Attributes())
            {
                if (attribute.IsNamespaceDeclaration) continue;
                string ns = attribute.Name.NamespaceName;
                string key = ns == AppResources.AndroidNs ? "android:" + attribute.Name.LocalName : attribute.Name.LocalName;
                mAttributes.Add(new KeyValuePair<string, string>(key, attribute.Value));
                mRaw.Add(new KeyValuePair<XName, string>(attribute.Name, attribute.Value));
            }
            string style = Get("style");
            if (style != null)
            {
                string kind, name;
                bool framework;
                Style = AppResources.TryParseReference(style, out kind, out name, out framework) && !framework ? name : null;
            }
        }

        /// <summary>The style named by style="@style/x", if any.</summary>
        internal string Style { get; private set; }

        /// <summary>An attribute by name: "android:text" for platform attributes, "hint" for the app's own.</summary>
        internal string Get(string name)
        {
            foreach (var attribute in mAttributes)
            {
                if (attribute.Key == name) return attribute.Value;
            }
            return null;
        }

        internal IEnumerable<KeyValuePair<string, string>> All { get { return mAttributes; } }

        public int AttributeCount { get { return mAttributes.Count; } }

        public string GetAttributeName(int index) { return mRaw[index].Key.LocalName; }

        public string GetAttributeValue(int index) { return mRaw[index].Value; }

        public string GetAttributeValue(string namespaceUri, string name)
        {
            foreach (var attribute in mRaw)
            {
                if (attribute.Key.LocalName == name && (namespaceUri == null || attribute.Key.NamespaceName == namespaceUri)) return attribute.Value;
            }
            return null;
        }

        public string IdAttribute { get { return Get("android:id"); } }

        public string ClassAttribute { get { return Get("class"); } }

        public int StyleAttribute { get { return Style == null ? 0 : AppResources.GetId("style", Style, false); } }
    }

    public enum LogPriority
    {
        Verbose = 2,
        Debug = 3,
        Info = 4,
        Warn = 5,
        Error = 6,
        Assert = 7,
    }

    /// <summary>The system log: written to standard error.</summary>
    public sealed class Log : Java.Lang.Object
    {
        private static int Write(LogPriority priority, string tag, string msg)
        {
            Console.Error.WriteLine("{0}/{1}: {2}", priority.ToString()[0], tag, msg);
            // Always 0 here, whereas Android returns the number of bytes written.
            return 0;
        }

        public static void WriteLine(LogPriority priority, string tag, string msg) { Write(priority, tag, msg); }
        public static int Verbose(string tag, string msg) { return Write(LogPriority.Verbose, tag, msg); }
        public static int Debug(string tag, string msg) { return Write(LogPriority.Debug, tag, msg); }
        public static int Info(string tag, string msg) { return Write(LogPriority.Info, tag, msg); }
        public static int Warn(string tag, string msg) { return Write(LogPriority.Warn, tag, msg); }
        public static int Error(string tag, string msg) { return Write(LogPriority.Error, tag, msg); }
    }

    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2,
        Pt = 3,
        In = 4,
        Mm = 5,
    }

    public enum DataType
    {
        Null = 0,
        Reference = 1,
        Attribute = 2,
        String = 3,
        Float = 4,
        Dimension = 5,
        FirstInt = 16,
        IntDec = 16,
        IntHex = 17,
        IntBoolean = 18,
        IntColorArgb8 = 28,
    }

    public class TypedValue : Java.Lang.Object
    {
        public int Data { get; set; }
        public int ResourceId { get; set; }
        public DataType Type { get; set; }
        public Java.Lang.ICharSequence String { get; set; }

        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            switch (unit)
            {
                case ComplexUnitType.Px: return value;
                case ComplexUnitType.Dip: return value * metrics.Density;
                case ComplexUnitType.Sp: return value * metrics.ScaledDensity;
                case ComplexUnitType.Pt: return value * metrics.Xdpi / 72f;
                case ComplexUnitType.In: return value * metrics.Xdpi;
                case ComplexUnitType.Mm: return value * metrics.Xdpi / 25.4f;
                default: return 0;
            }
        }

        /// <summary>The platform's "complex" dimension encoding: mantissa above bit 8, unit in bits 0-3 (radix 0: whole numbers).</summary>
        public static float ComplexToFloat(int complex)
        {
            // The radix bits are not read here, so only values written with radix 0, as Set writes
            // them, come out right, while Android scales the mantissa by the radix.
            return (complex >> 8);
        }

        public static float ComplexToDimension(int data, DisplayMetrics metrics)
        {
            return ApplyDimension((ComplexUnitType)(data & 0xF), ComplexToFloat(data), metrics);
        }

        public static int ComplexToDimensionPixelSize(int data, DisplayMetrics metrics)
        {
            float value = ComplexToDimension(data, metrics);
            // Adding 0.5 rounds negatives toward zero: -2.7 gives -2 here, where Android subtracts
            // 0.5 for negative values and gives -3.
            int size = (int)(value + 0.5f);
            if (size != 0) return size;
            return value == 0 ? 0 : (value > 0 ? 1 : -1);
        }

        /// <summary>Fills this value from a resource value string.</summary>
        internal void Set(string value)
        {
            String = new Java.Lang.String(value);
            int color;
            float pixels;
            int number;
            if (value.StartsWith("#") && AppResources.TryParseColor(value, out color))
            {
                Type = DataType.IntColorArgb8;
                Data = color;
            }
            else if (value.StartsWith("@"))
            {
                Type = DataType.Reference;
                ResourceId = AppResources.ResolveResourceId(value);
                Data = ResourceId;
            }
            else if (char.IsDigit(value.FirstOrDefault()) && !AppResources.TryParseInt(value, out number) && AppResources.TryParseDimension(value, out pixels))
            {
                Type = DataType.Dimension;
                ComplexUnitType unit = value.EndsWith("dp") || value.EndsWith("dip") ? ComplexUnitType.Dip : value.EndsWith("sp") ? ComplexUnitType.Sp : ComplexUnitType.Px;
                float amount = unit == ComplexUnitType.Px ? pixels : pixels / DisplayMetrics.DeviceDensity;
                Data = ((int)Math.Round(amount) << 8) | (int)unit;
            }
            else if (AppResources.TryParseInt(value, out number))
            {
                Type = DataType.IntDec;
                Data = number;
            }
            else
            {
                Type = DataType.String;
            }
        }
    }
}
