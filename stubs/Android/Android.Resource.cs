// Stand-in for the Android host API (Mono.Android: Android.Resource, Android.Manifest): only the members this app calls.
using System;
using System.Linq;
using System.Reflection;

namespace Android
{
    /// <summary>The platform's own resources (the values are the platform's).</summary>
    public sealed class Resource : Java.Lang.Object
    {
        public sealed class Attribute : Java.Lang.Object
        {
            public const int ListDivider = 16843284;
            public const int TextColorPrimary = 16842806;
            public const int ActionBarSize = 16843499;
        }

        public sealed class Color : Java.Lang.Object
        {
            public const int Transparent = 17170445;
            public const int White = 17170443;
            public const int Black = 17170444;
        }

        public sealed class Id : Java.Lang.Object
        {
            public const int Home = 16908332;
            public const int Content = 16908290;
            public const int Button1 = 16908313;
            public const int Button2 = 16908314;
            public const int Button3 = 16908315;
            public const int Message = 16908299;
            public const int Title = 16908310;
            public const int Text1 = 16908308;
            public const int Text2 = 16908309;
            public const int List = 16908298;
            public const int Empty = 16908292;
        }

        public sealed class Layout : Java.Lang.Object
        {
            public const int SimpleListItem1 = 17367043;
            public const int SimpleSpinnerItem = 17367048;
            public const int SimpleSpinnerDropDownItem = 17367049;
        }

        public sealed class String : Java.Lang.Object
        {
            public const int Ok = 17039370;
            public const int Cancel = 17039360;
            public const int Yes = 17039379;
            public const int No = 17039369;
        }
    }

    public sealed class Manifest : Java.Lang.Object
    {
        public sealed class Permission : Java.Lang.Object
        {
            public const string Camera = "android.permission.CAMERA";
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
            public const string Internet = "android.permission.INTERNET";
        }
    }
}

namespace Android.Runtime
{
    /// <summary>Lookups in Android.Resource ("@android:kind/name").</summary>
    internal static class FrameworkResources
    {
        private static Type NestedType(string kind)
        {
            string className;
            switch (kind)
            {
                case "attr": className = "Attribute"; break;
                default: className = kind.Length == 0 ? kind : char.ToUpperInvariant(kind[0]) + kind.Substring(1); break;
            }
            return typeof(Android.Resource).GetNestedType(className);
        }

        private static string FieldName(string name)
        {
            // list_divider, listDivider -> ListDivider
            return string.Concat(name.Split('_').Where(p => p.Length > 0).Select(p => char.ToUpperInvariant(p[0]) + p.Substring(1)));
        }

        internal static int GetId(string kind, string name)
        {
            Type type = NestedType(kind);
            if (type == null) return 0;
            FieldInfo field = type.GetField(FieldName(name), BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase);
            return field == null ? 0 : (int)field.GetRawConstantValue();
        }

        internal static string GetName(int id, out string kind)
        {
            foreach (Type type in typeof(Android.Resource).GetNestedTypes())
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    if (field.IsLiteral && field.FieldType == typeof(int) && (int)field.GetRawConstantValue() == id)
                    {
                        kind = AppResources.KindOf(type.Name);
                        return "android:" + char.ToLowerInvariant(field.Name[0]) + field.Name.Substring(1);
                    }
                }
            }
            kind = null;
            return null;
        }

        /// <summary>
        /// These are fixed English words whatever the locale, where Android returns the text for
        /// the device's language.
        /// </summary>
        internal static string GetString(string name)
        {
            if (name.StartsWith("android:")) name = name.Substring(8);
            switch (name.ToLowerInvariant())
            {
                case "ok": return "OK";
                case "cancel": return "Cancel";
                case "yes": return "Yes";
                case "no": return "No";
                default: return null;
            }
        }

        internal static bool TryGetColor(string name, out int color)
        {
            switch (name.ToLowerInvariant())
            {
                case "transparent": color = 0; return true;
                case "white": color = Android.Graphics.Color.White; return true;
                case "black": color = Android.Graphics.Color.Black; return true;
                default: color = 0; return false;
            }
        }
    }
}
