// Stand-in for the Android host API (Mono.Android, Java.*): only the members this app calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;

namespace Java.Lang
{
    /// <summary>Base of every Java peer; here a plain .NET object.</summary>
    public class Object : IJavaObject, IDisposable
    {
        private static long sNextHandle = 1;
        private readonly IntPtr mHandle;

        public Object()
        {
            mHandle = new IntPtr(System.Threading.Interlocked.Increment(ref sNextHandle));
        }

        /// <summary>
        /// This stub ignores the handle and ownership arguments and issues a new counter value,
        /// unlike Xamarin.Android, where this constructor wraps the given JNI reference.
        /// </summary>
        protected Object(IntPtr handle, JniHandleOwnership transfer) : this()
        {
        }

        public IntPtr Handle { get { return mHandle; } }

        /// <summary>The Java class of this peer.</summary>
        public Class Class { get { return new Class(GetType()); } }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// This stub's empty body releases nothing, unlike Xamarin.Android, which drops the peer's
        /// JNI reference here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        public static implicit operator Object(string value) { return value == null ? null : new String(value); }
        public static implicit operator Object(int value) { return new Integer(value); }
        public static implicit operator Object(long value) { return new Long(value); }
        public static implicit operator Object(bool value) { return new Boolean(value); }
        public static implicit operator Object(double value) { return new Double(value); }
        /// <summary>
        /// This stub boxes a float as Java.Lang.Double, while Xamarin.Android gives a
        /// Java.Lang.Float.
        /// </summary>
        public static implicit operator Object(float value) { return new Double(value); }

        public static explicit operator string(Object value) { return value == null ? null : value.ToString(); }
        public static explicit operator int(Object value) { return Convert.ToInt32(Boxed(value)); }
        public static explicit operator long(Object value) { return Convert.ToInt64(Boxed(value)); }
        public static explicit operator bool(Object value) { return Convert.ToBoolean(Boxed(value)); }
        public static explicit operator double(Object value) { return Convert.ToDouble(Boxed(value)); }

        private static object Boxed(Object value)
        {
            if (value is IBoxed)
            {
                return ((IBoxed)value).Value;
            }
            return value == null ? null : value.ToString();
        }

        /// <summary>Wraps any .NET object as a Java object (returns it as is when it already is one).</summary>
        public static Object FromObject(object value)
        {
            if (value == null) return null;
            if (value is Object) return (Object)value;
            if (value is string) return new String((string)value);
            if (value is int) return new Integer((int)value);
            if (value is long) return new Long((long)value);
            if (value is bool) return new Boolean((bool)value);
            if (value is double) return new Double((double)value);
            if (value is float) return new Double((float)value);
            return new JavaObjectHolder(value);
        }
    }

    internal interface IBoxed
    {
        object Value { get; }
    }

    /// <summary>A Java object holding a .NET value.</summary>
    internal sealed class JavaObjectHolder : Object, IBoxed
    {
        public JavaObjectHolder(object value) { Value = value; }
        public object Value { get; private set; }
        public override string ToString() { return Convert.ToString(Value); }
        public override bool Equals(object obj) { return obj is JavaObjectHolder && Equals(((JavaObjectHolder)obj).Value, Value); }
        public override int GetHashCode() { return Value == null ? 0 : Value.GetHashCode(); }
    }

    public class Class : Object
    {
        private readonly Type mType;

        internal Class(Type type) { mType = type; }

        /// <summary>Java-style name: lower-cased namespace and the type name.</summary>
        public string Name
        {
            get { return string.IsNullOrEmpty(mType.Namespace) ? mType.Name : mType.Namespace.ToLowerInvariant() + "." + mType.Name; }
        }

        public string SimpleName { get { return mType.Name; } }

        public ClassLoader ClassLoader { get { return new ClassLoader(); } }

        public override string ToString() { return "class " + Name; }
    }

    public class ClassLoader : Object
    {
    }

    public interface ICharSequence : IJavaObject, IEnumerable<char>
    {
        char CharAt(int index);
        int Length();
        string ToString();
    }

    public sealed class String : Object, ICharSequence, IBoxed
    {
        private readonly string mValue;

        public String(string value) { mValue = value ?? string.Empty; }

        object IBoxed.Value { get { return mValue; } }

        public char CharAt(int index) { return mValue[index]; }
        public int Length() { return mValue.Length; }
        public override string ToString() { return mValue; }
        public override bool Equals(object obj) { return obj is String && ((String)obj).mValue == mValue; }
        public override int GetHashCode() { return mValue.GetHashCode(); }
        public IEnumerator<char> GetEnumerator() { return mValue.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return mValue.GetEnumerator(); }
    }

    public abstract class Number : Object, IBoxed
    {
        protected abstract object BoxedValue { get; }
        object IBoxed.Value { get { return BoxedValue; } }
        public int IntValue() { return Convert.ToInt32(BoxedValue); }
        public long LongValue() { return Convert.ToInt64(BoxedValue); }
        public double DoubleValue() { return Convert.ToDouble(BoxedValue); }
        public override string ToString() { return Convert.ToString(BoxedValue, System.Globalization.CultureInfo.InvariantCulture); }
        public override bool Equals(object obj) { return obj is Number && Equals(((Number)obj).BoxedValue, BoxedValue); }
        public override int GetHashCode() { return BoxedValue.GetHashCode(); }
    }

    public sealed class Integer : Number
    {
        private readonly int mValue;
        public Integer(int value) { mValue = value; }
        protected override object BoxedValue { get { return mValue; } }
        public static implicit operator int(Integer value) { return value.mValue; }
        public static implicit operator Integer(int value) { return new Integer(value); }
    }

    public sealed class Long : Number
    {
        private readonly long mValue;
        public Long(long value) { mValue = value; }
        protected override object BoxedValue { get { return mValue; } }
    }

    public sealed class Double : Number
    {
        private readonly double mValue;
        public Double(double value) { mValue = value; }
        protected override object BoxedValue { get { return mValue; } }
    }

    public sealed class Boolean : Object, IBoxed
    {
        private readonly bool mValue;
        public Boolean(bool value) { mValue = value; }
        object IBoxed.Value { get { return mValue; } }
        public bool BooleanValue() { return mValue; }
        public override string ToString() { return mValue ? "true" : "false"; }
        public override bool Equals(object obj) { return obj is Boolean && ((Boolean)obj).mValue == mValue; }
        public override int GetHashCode() { return mValue.GetHashCode(); }
        public static implicit operator bool(Boolean value) { return value.mValue; }
        public static implicit operator Boolean(bool value) { return new Boolean(value); }
    }

    public interface IRunnable : IJavaObject
    {
        void Run();
    }

    public class Throwable : System.Exception
    {
        public Throwable() { }
        public Throwable(string message) : base(message) { }
        public Throwable(string message, System.Exception inner) : base(message, inner) { }
    }

    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
        public Exception(string message, System.Exception inner) : base(message, inner) { }
    }

    public class RuntimeException : Exception
    {
        public RuntimeException() { }
        public RuntimeException(string message) : base(message) { }
    }

    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException() { }
        public IllegalStateException(string message) : base(message) { }
    }
}

namespace Java.IO
{
    /// <summary>A file path.</summary>
    public class File : Java.Lang.Object
    {
        private readonly string mPath;

        public File(string path) { mPath = path ?? string.Empty; }

        /// <summary>
        /// Path.Combine returns the child alone when it is rooted, so ("/a", "/b") gives "/b" in
        /// this stub, while Java's File gives "/a/b".
        /// </summary>
        public File(string parent, string child) { mPath = System.IO.Path.Combine(parent ?? string.Empty, child ?? string.Empty); }

        public File(File parent, string child) : this(parent == null ? null : parent.AbsolutePath, child) { }

        /// <summary>
        /// GetFullPath resolves "." and ".." segments, while Java's getAbsolutePath only prefixes
        /// the working directory and keeps them.
        /// </summary>
        public string AbsolutePath { get { return System.IO.Path.GetFullPath(mPath); } }

        public string Path { get { return mPath; } }

        public string Name { get { return System.IO.Path.GetFileName(mPath); } }

        public bool Exists() { return System.IO.File.Exists(mPath) || System.IO.Directory.Exists(mPath); }

        /// <summary>
        /// This stub always returns true and lets CreateDirectory throw on failure, while Java's
        /// mkdirs returns false on failure or when the directory already exists.
        /// </summary>
        public bool Mkdirs() { System.IO.Directory.CreateDirectory(mPath); return true; }

        public override string ToString() { return mPath; }
    }
}

namespace Java.Util
{
    public sealed class Locale : Java.Lang.Object
    {
        private readonly System.Globalization.CultureInfo mCulture;

        public Locale(string language) : this(language, string.Empty) { }

        public Locale(string language, string country)
        {
            Language = language ?? string.Empty;
            Country = country ?? string.Empty;
            try
            {
                mCulture = new System.Globalization.CultureInfo(Country.Length > 0 ? Language + "-" + Country : Language);
            }
            catch (System.Globalization.CultureNotFoundException)
            {
                // An unknown language or country falls back to the invariant culture here, while
                // Java accepts any tags.
                mCulture = System.Globalization.CultureInfo.InvariantCulture;
            }
        }

        /// <summary>The host's current culture.</summary>
        public static Locale Default
        {
            get
            {
                var culture = System.Globalization.CultureInfo.CurrentCulture;
                string[] parts = culture.Name.Split('-');
                return new Locale(parts.Length > 0 ? parts[0] : string.Empty, parts.Length > 1 ? parts[parts.Length - 1] : string.Empty);
            }
        }

        public static Locale GetDefault() { return Default; }

        public string Language { get; private set; }

        public string Country { get; private set; }

        /// <summary>
        /// DisplayName includes the region, such as "English (United States)", while Java's
        /// getDisplayLanguage names only the language.
        /// </summary>
        public string DisplayLanguage { get { return mCulture.DisplayName; } }

        public override string ToString() { return Country.Length > 0 ? Language + "_" + Country : Language; }
    }

    public class Date : Java.Lang.Object
    {
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public Date() { Time = (long)(DateTime.UtcNow - Epoch).TotalMilliseconds; }

        public Date(long time) { Time = time; }

        /// <summary>Milliseconds since 1970-01-01 UTC.</summary>
        public long Time { get; set; }
    }
}
