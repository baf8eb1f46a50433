// Stand-in for the Android host (Mono.Android resources): the resource table that the parts' Resource classes and XML files make up.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Android.Runtime
{
    /// <summary>
    /// The app's resources, gathered from every loaded part:
    /// - ids: the nested classes of each part's "Resource" class (Id, Layout, Menu, String, Color,
    ///   Drawable, ...); fields of one kind and name get one value in every part;
    /// - XML files: embedded resources named "android/&lt;folder&gt;/&lt;file&gt;.xml" (the part's
    ///   Resources/&lt;folder&gt;/&lt;file&gt;.xml), e.g. android/layout/main.xml, android/values/strings.xml.
    /// </summary>
    internal static class AppResources
    {
        internal const string AndroidNs = "http://schemas.android.com/apk/res/android";
        internal const string ResourcePrefix = "android/";

        private static readonly object sLock = new object();
        private static bool sUpdating;
        private static bool sAssemblyHooked;
        private static readonly HashSet<Assembly> sProcessedAssemblies = new HashSet<Assembly>();
        private static readonly Dictionary<string, Dictionary<string, int>> sByName = new Dictionary<string, Dictionary<string, int>>();
        private static readonly Dictionary<int, KeyValuePair<string, string>> sByValue = new Dictionary<int, KeyValuePair<string, string>>();
        private static readonly Dictionary<int, int> sAliases = new Dictionary<int, int>();
        private static readonly Dictionary<int[], StyleableInfo> sStyleables = new Dictionary<int[], StyleableInfo>(ReferenceComparer.Instance);
        /// <summary>
        /// Ids are handed out at runtime here, counting up from this value whenever a part's field
        /// is zero or its value is already taken. On Android the build tool fixes every id of the
        /// package before the app runs, so the numbers here need not match those on a device.
        /// </summary>
        private static int sNextValue = 0x7fa00000;

        // XML files and values, rebuilt when a new part is loaded.
        private static Dictionary<string, List<KeyValuePair<Assembly, string>>> sFiles;
        private static Dictionary<string, Dictionary<string, XElement>> sValues;

        private static readonly string[] sSystemPrefixes = { "System", "Microsoft", "netstandard", "mscorlib", "Mono.Android", "Newtonsoft", "SQLite", "SQLitePCL", "SimpleInjector", "OxyPlot", "xunit", "testhost", "NuGet" };

        internal sealed class StyleableInfo
        {
            public string Name;
            public Dictionary<int, string> AttributeNames = new Dictionary<int, string>();
        }

        private sealed class ReferenceComparer : IEqualityComparer<int[]>
        {
            public static readonly ReferenceComparer Instance = new ReferenceComparer();
            public bool Equals(int[] x, int[] y) { return ReferenceEquals(x, y); }
            public int GetHashCode(int[] obj) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj); }
        }

        // ---------------------------------------------------------------- parts

        internal static bool IsAppAssembly(Assembly assembly)
        {
            if (assembly.IsDynamic) return false;
            string name = assembly.GetName().Name ?? string.Empty;
            foreach (string prefix in sSystemPrefixes)
            {
                if (name.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)) return false;
            }
            return true;
        }

        /// <summary>Loads every part that the given assembly references, directly or not (the app package).</summary>
        internal static void LoadAppAssemblies(Assembly root)
        {
            if (root == null) return;
            var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            var pending = new Stack<Assembly>();
            pending.Push(root);
            while (pending.Count > 0)
            {
                Assembly assembly = pending.Pop();
                if (!seen.Add(assembly.GetName().Name)) continue;
                foreach (AssemblyName reference in assembly.GetReferencedAssemblies())
                {
                    if (seen.Contains(reference.Name)) continue;
                    Assembly loaded = null;
                    try
                    {
                        loaded = Assembly.Load(reference);
                    }
                    catch (Exception)
                    {
                    }
                    if (loaded != null && IsAppAssembly(loaded)) pending.Push(loaded);
                }
            }
            UpdateIdValues();
        }

        internal static IEnumerable<Assembly> AppAssemblies()
        {
            // Only the app loaded beside this stand-in: a process may hold another copy of the app
            // in another load context, as a device runs each app in a process of its own.
            return System.Runtime.Loader.AssemblyLoadContext.GetLoadContext(typeof(AppResources).Assembly).Assemblies.Where(IsAppAssembly);
        }

        private static void HookAssemblyLoad()
        {
            if (sAssemblyHooked) return;
            sAssemblyHooked = true;
            AppDomain.CurrentDomain.AssemblyLoad += (sender, args) =>
            {
                if (IsAppAssembly(args.LoadedAssembly) && System.Runtime.Loader.AssemblyLoadContext.GetLoadContext(args.LoadedAssembly) == System.Runtime.Loader.AssemblyLoadContext.GetLoadContext(typeof(AppResources).Assembly))
                {
                    lock (sLock)
                    {
                        sFiles = null;
                        sValues = null;
                    }
                }
            };
        }

        // ---------------------------------------------------------------- ids

        internal static string KindOf(string designerClassName)
        {
            switch (designerClassName)
            {
                case "Attribute": return "attr";
                case "Dimension": return "dimen";
                case "Animation": return "anim";
                case "Boolean": return "bool";
                default: return designerClassName.ToLowerInvariant();
            }
        }

        internal static string NormalizeName(string name)
        {
            return name == null ? null : name.Replace('.', '_');
        }

        /// <summary>Makes the Resource fields of all loaded parts agree by kind and name.</summary>
        internal static void UpdateIdValues()
        {
            lock (sLock)
            {
                if (sUpdating) return;
                sUpdating = true;
                try
                {
                    HookAssemblyLoad();
                    foreach (Assembly assembly in AppAssemblies().ToList())
                    {
                        if (!sProcessedAssemblies.Add(assembly)) continue;
                        Type[] types;
                        try
                        {
                            types = assembly.GetTypes();
                        }
                        catch (ReflectionTypeLoadException e)
                        {
                            types = e.Types.Where(t => t != null).ToArray();
                        }
                        foreach (Type type in types)
                        {
                            if (type.Name == "Resource" && type.IsClass && !type.IsNested)
                            {
                                ProcessResourceClass(type);
                            }
                        }
                    }
                }
                finally
                {
                    sUpdating = false;
                }
            }
        }

        private static void ProcessResourceClass(Type resource)
        {
            foreach (Type nested in resource.GetNestedTypes(BindingFlags.Public | BindingFlags.NonPublic))
            {
                string kind = KindOf(nested.Name);
                FieldInfo[] fields = nested.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
                if (kind == "styleable")
                {
                    ProcessStyleables(fields);
                    continue;
                }
                // Constants are compiled into their callers: they keep their values.
                foreach (FieldInfo field in fields.Where(f => f.IsLiteral && f.FieldType == typeof(int)))
                {
                    int value = (int)field.GetRawConstantValue();
                    RegisterConstant(kind, field.Name, value);
                }
                foreach (FieldInfo field in fields.Where(f => !f.IsLiteral && !f.IsInitOnly && f.FieldType == typeof(int)))
                {
                    int written;
                    try
                    {
                        written = (int)field.GetValue(null);
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                    int value = Register(kind, field.Name, written);
                    if (value != written)
                    {
                        field.SetValue(null, value);
                    }
                }
            }
        }

        private static void ProcessStyleables(FieldInfo[] fields)
        {
            var indexes = fields.Where(f => f.FieldType == typeof(int)).ToList();
            foreach (FieldInfo arrayField in fields.Where(f => f.FieldType == typeof(int[])))
            {
                int[] array;
                try
                {
                    array = (int[])arrayField.GetValue(null);
                }
                catch (Exception)
                {
                    continue;
                }
                if (array == null) continue;
                var info = new StyleableInfo { Name = arrayField.Name };
                string prefix = arrayField.Name + "_";
                foreach (FieldInfo index in indexes)
                {
                    if (!index.Name.StartsWith(prefix, StringComparison.Ordinal)) continue;
                    string attribute = index.Name.Substring(prefix.Length);
                    if (fields.Any(f => f.FieldType == typeof(int[]) && f.Name != arrayField.Name && index.Name.StartsWith(f.Name + "_", StringComparison.Ordinal) && f.Name.Length > arrayField.Name.Length))
                    {
                        continue;
                    }
                    int position = index.IsLiteral ? (int)index.GetRawConstantValue() : (int)index.GetValue(null);
                    info.AttributeNames[position] = attribute;
                }
                sStyleables[array] = info;
            }
        }

        private static Dictionary<string, int> Names(string kind)
        {
            Dictionary<string, int> names;
            if (!sByName.TryGetValue(kind, out names))
            {
                names = new Dictionary<string, int>(StringComparer.Ordinal);
                sByName[kind] = names;
            }
            return names;
        }

        private static void RegisterConstant(string kind, string name, int value)
        {
            Dictionary<string, int> names = Names(kind);
            int registered;
            if (!names.TryGetValue(name, out registered)) names[name] = registered = value;
            if (!sByValue.ContainsKey(value)) sByValue[value] = new KeyValuePair<string, string>(kind, name);
            // A constant is compiled into its callers: its value stands for the name's shared value.
            if (registered != value) sAliases[value] = registered;
        }

        /// <summary>The shared value for an id (a constant of another value maps to it).</summary>
        internal static int Canonical(int id)
        {
            int shared;
            return sAliases.Count > 0 && sAliases.TryGetValue(id, out shared) ? shared : id;
        }

        private static int Register(string kind, string name, int written)
        {
            Dictionary<string, int> names = Names(kind);
            int value;
            if (names.TryGetValue(name, out value)) return value;
            value = written;
            if (value == 0 || sByValue.ContainsKey(value))
            {
                while (sByValue.ContainsKey(sNextValue)) sNextValue++;
                value = sNextValue++;
            }
            names[name] = value;
            sByValue[value] = new KeyValuePair<string, string>(kind, name);
            return value;
        }

        /// <summary>Reads the parts' resource files and values once (and again after a new part is loaded), giving each an id.</summary>
        private static void EnsureIndexed()
        {
            if (sFiles != null && sValues != null) return;
            Values();
        }

        /// <summary>The id of a resource by kind and name; a name no part declares gets a new id (as "@+id/x" does).</summary>
        internal static int GetId(string kind, string name, bool create = true)
        {
            UpdateIdValues();
            EnsureIndexed();
            lock (sLock)
            {
                name = NormalizeName(name);
                int value;
                if (Names(kind).TryGetValue(name, out value)) return value;
                if (!create) return 0;
                return Register(kind, name, 0);
            }
        }

        /// <summary>Kind and name of a resource id, or null.</summary>
        internal static string GetName(int id, out string kind)
        {
            UpdateIdValues();
            EnsureIndexed();
            lock (sLock)
            {
                KeyValuePair<string, string> entry;
                if (sByValue.TryGetValue(id, out entry))
                {
                    kind = entry.Key;
                    return entry.Value;
                }
            }
            return FrameworkResources.GetName(id, out kind);
        }

        internal static string GetName(int id)
        {
            string kind;
            return GetName(id, out kind);
        }

        internal static StyleableInfo GetStyleable(int[] styleable)
        {
            UpdateIdValues();
            lock (sLock)
            {
                StyleableInfo info;
                if (styleable != null && sStyleables.TryGetValue(styleable, out info)) return info;
            }
            return null;
        }

        // ---------------------------------------------------------------- XML files

        private static Dictionary<string, List<KeyValuePair<Assembly, string>>> Files()
        {
            UpdateIdValues();
            lock (sLock)
            {
                if (sFiles != null) return sFiles;
                var files = new Dictionary<string, List<KeyValuePair<Assembly, string>>>(StringComparer.OrdinalIgnoreCase);
                foreach (Assembly assembly in AppAssemblies())
                {
                    string[] names;
                    try
                    {
                        names = assembly.GetManifestResourceNames();
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                    foreach (string resourceName in names)
                    {
                        string path = resourceName.Replace('\\', '/');
                        if (!path.StartsWith(ResourcePrefix, StringComparison.OrdinalIgnoreCase)) continue;
                        path = path.Substring(ResourcePrefix.Length);
                        List<KeyValuePair<Assembly, string>> list;
                        if (!files.TryGetValue(path, out list))
                        {
                            list = new List<KeyValuePair<Assembly, string>>();
                            files[path] = list;
                        }
                        list.Add(new KeyValuePair<Assembly, string>(assembly, resourceName));
                    }
                }
                sFiles = files;
                // Every resource file has an id, as the app's build gives it (designer fields of the same name share it).
                foreach (string path in files.Keys)
                {
                    int slash = path.IndexOf('/');
                    if (slash <= 0) continue;
                    string kind = path.Substring(0, slash).Split('-')[0];
                    if (kind == "values") continue;
                    string name = System.IO.Path.GetFileNameWithoutExtension(path.Substring(slash + 1));
                    if (!Names(kind).ContainsKey(NormalizeName(name))) Register(kind, NormalizeName(name), 0);
                }
                return files;
            }
        }

        /// <summary>
        /// The XML file "folder/name.xml" (e.g. layout/main.xml). Where several parts have it, the
        /// part of the given hints is taken first (the calling code's part, then its context's).
        /// </summary>
        internal static XDocument LoadXml(string folder, string name, params Assembly[] hints)
        {
            List<KeyValuePair<Assembly, string>> candidates;
            // A plain folder/name.xml is always taken when it exists, and a qualified folder is
            // only a fallback, taking the first one found. Android instead picks the folder whose
            // qualifiers best match the current configuration, so layout-land wins in landscape
            // even beside a plain layout folder.
            if (!Files().TryGetValue(folder + "/" + name + ".xml", out candidates))
            {
                // A qualified folder (layout-land, values-v21...) where no plain one exists.
                candidates = Files().Where(f => f.Key.StartsWith(folder + "-", StringComparison.OrdinalIgnoreCase) && f.Key.EndsWith("/" + name + ".xml", StringComparison.OrdinalIgnoreCase))
                    .SelectMany(f => f.Value).ToList();
                if (candidates.Count == 0) return null;
            }
            KeyValuePair<Assembly, string> chosen = candidates[0];
            if (candidates.Count > 1 && hints != null)
            {
                foreach (Assembly hint in hints)
                {
                    if (hint == null) continue;
                    int index = candidates.FindIndex(c => c.Key == hint);
                    if (index >= 0)
                    {
                        chosen = candidates[index];
                        break;
                    }
                }
            }
            using (Stream stream = chosen.Key.GetManifestResourceStream(chosen.Value))
            {
                return XDocument.Load(stream);
            }
        }

        internal static XDocument LoadXml(int id, string expectedKind, params Assembly[] hints)
        {
            string kind;
            string name = GetName(id, out kind);
            if (name == null) throw new Android.Content.Res.Resources.NotFoundException("Resource ID #0x" + id.ToString("x"));
            XDocument doc = LoadXml(expectedKind ?? kind, name, hints);
            if (doc == null) throw new Android.Content.Res.Resources.NotFoundException(string.Format("Resource {0}/{1} (#0x{2:x}) has no XML file android/{0}/{1}.xml in any part", expectedKind ?? kind, name, id));
            return doc;
        }

        // ---------------------------------------------------------------- values

        private static Dictionary<string, Dictionary<string, XElement>> Values()
        {
            Dictionary<string, List<KeyValuePair<Assembly, string>>> files = Files();
            lock (sLock)
            {
                if (sValues != null) return sValues;
                var values = new Dictionary<string, Dictionary<string, XElement>>();
                foreach (var file in files.Where(f => f.Key.StartsWith("values/", StringComparison.OrdinalIgnoreCase)))
                {
                    foreach (var source in file.Value)
                    {
                        XDocument doc;
                        using (Stream stream = source.Key.GetManifestResourceStream(source.Value))
                        {
                            doc = XDocument.Load(stream);
                        }
                        foreach (XElement element in doc.Root.Elements())
                        {
                            string kind = element.Name.LocalName;
                            string name = (string)element.Attribute("name");
                            if (name == null) continue;
                            if (kind == "item")
                            {
                                kind = (string)element.Attribute("type") ?? "item";
                            }
                            if (kind == "string-array" || kind == "integer-array") kind = "array";
                            Dictionary<string, XElement> byName;
                            if (!values.TryGetValue(kind, out byName))
                            {
                                byName = new Dictionary<string, XElement>(StringComparer.Ordinal);
                                values[kind] = byName;
                            }
                            string key = NormalizeName(name);
                            if (!byName.ContainsKey(key)) byName[key] = element;
                            if (kind != "declare-styleable" && !Names(kind).ContainsKey(key)) Register(kind, key, 0);
                        }
                    }
                }
                sValues = values;
                return values;
            }
        }

        internal static XElement GetValue(string kind, string name)
        {
            Dictionary<string, XElement> byName;
            XElement element;
            if (name != null && Values().TryGetValue(kind, out byName) && byName.TryGetValue(NormalizeName(name), out element)) return element;
            return null;
        }

        internal static XElement GetValue(int id, out string kind, out string name)
        {
            name = GetName(id, out kind);
            if (name == null) return null;
            return GetValue(kind, name);
        }

        /// <summary>The text of a string resource, or null when no part writes it.</summary>
        internal static string GetString(int id)
        {
            string kind, name;
            XElement element = GetValue(id, out kind, out name);
            if (element == null)
            {
                return name == null ? null : FrameworkResources.GetString(name);
            }
            return ResolveString(UnescapeString(element.Value));
        }

        internal static string UnescapeString(string text)
        {
            if (text == null) return null;
            text = text.Trim();
            if (text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"') text = text.Substring(1, text.Length - 2);
            return text.Replace("\\n", "\n").Replace("\\'", "'").Replace("\\\"", "\"").Replace("\\t", "\t");
        }

        // ---------------------------------------------------------------- value parsing

        /// <summary>Parses "@kind/name", "@+kind/name", "@android:kind/name", "?attr/name".</summary>
        internal static bool TryParseReference(string value, out string kind, out string name, out bool framework)
        {
            kind = name = null;
            framework = false;
            if (string.IsNullOrEmpty(value) || (value[0] != '@' && value[0] != '?')) return false;
            string text = value.Substring(1);
            if (text.StartsWith("+")) text = text.Substring(1);
            if (text.StartsWith("android:"))
            {
                framework = true;
                text = text.Substring("android:".Length);
            }
            else if (text.StartsWith("*android:"))
            {
                framework = true;
                text = text.Substring("*android:".Length);
            }
            int slash = text.IndexOf('/');
            if (slash < 0)
            {
                if (value[0] != '?') return false;
                kind = "attr";
                name = text;
                return true;
            }
            kind = text.Substring(0, slash);
            name = text.Substring(slash + 1);
            return true;
        }

        /// <summary>The resource id that an attribute value names ("@drawable/x" ...), or 0.</summary>
        internal static int ResolveResourceId(string value)
        {
            string kind, name;
            bool framework;
            if (!TryParseReference(value, out kind, out name, out framework)) return 0;
            if (framework) return FrameworkResources.GetId(kind, name);
            // A reference names a resource of the app (the build would have refused any other).
            return GetId(kind, name, true);
        }

        internal static string ResolveString(string value)
        {
            string kind, name;
            bool framework;
            if (value == null) return null;
            if (!TryParseReference(value, out kind, out name, out framework)) return value;
            if (framework) return FrameworkResources.GetString(name);
            if (kind == "string")
            {
                XElement element = GetValue("string", name);
                return element == null ? null : ResolveString(UnescapeString(element.Value));
            }
            if (kind == "color") return value;
            XElement other = GetValue(kind, name);
            return other == null ? null : ResolveString(other.Value.Trim());
        }

        internal static bool TryParseColor(string value, out int color)
        {
            color = 0;
            if (value == null) return false;
            value = value.Trim();
            string kind, name;
            bool framework;
            if (TryParseReference(value, out kind, out name, out framework))
            {
                if (framework) return FrameworkResources.TryGetColor(name, out color);
                if (kind == "color")
                {
                    XElement element = GetValue("color", name);
                    if (element != null) return TryParseColor(element.Value, out color);
                    XDocument selector = LoadXml("color", name);
                    if (selector != null)
                    {
                        int[] colors;
                        int defaultColor;
                        if (TryParseColorStateList(selector, out colors, out defaultColor))
                        {
                            color = defaultColor;
                            return true;
                        }
                    }
                }
                return false;
            }
            if (!value.StartsWith("#")) return false;
            string hex = value.Substring(1);
            uint parsed;
            if (!uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out parsed)) return false;
            switch (hex.Length)
            {
                case 3:
                    parsed = 0xF000u | parsed;
                    goto case 4;
                case 4:
                    uint a = (parsed >> 12) & 0xF, r = (parsed >> 8) & 0xF, g = (parsed >> 4) & 0xF, b = parsed & 0xF;
                    parsed = (a * 17u << 24) | (r * 17u << 16) | (g * 17u << 8) | (b * 17u);
                    break;
                case 6:
                    parsed = 0xFF000000u | parsed;
                    break;
                case 8:
                    break;
                default:
                    return false;
            }
            color = unchecked((int)parsed);
            return true;
        }

        /// <summary>Reads a &lt;selector&gt; color file: the item colors and the default (the item without states).</summary>
        internal static bool TryParseColorStateList(XDocument doc, out int[] colors, out int defaultColor)
        {
            var list = new List<int>();
            defaultColor = 0;
            bool hasDefault = false;
            if (doc == null || doc.Root == null)
            {
                colors = new int[0];
                return false;
            }
            foreach (XElement item in doc.Root.Elements().Where(e => e.Name.LocalName == "item"))
            {
                int color;
                // Only the color attribute is read. Android also multiplies an item's color by its
                // android:alpha attribute, which this code ignores.
                XAttribute attribute = item.Attributes().FirstOrDefault(a => a.Name.LocalName == "color");
                if (attribute == null || !TryParseColor(attribute.Value, out color)) continue;
                list.Add(color);
                bool hasState = item.Attributes().Any(a => a.Name.LocalName.StartsWith("state_"));
                if (!hasState && !hasDefault)
                {
                    defaultColor = color;
                    hasDefault = true;
                }
            }
            // Here the first item without states sets the default, and otherwise the last item
            // does. Android's ColorStateList starts from the first item's color and lets each
            // later stateless item replace it. For two stateless items, blue then white, Android
            // gives white and this code gives blue; for two items that both have states, red then
            // green, Android gives red and this code gives green.
            if (!hasDefault && list.Count > 0) defaultColor = list[list.Count - 1];
            colors = list.ToArray();
            return list.Count > 0;
        }

        /// <summary>A dimension in pixels ("16dp", "12sp", "3px", "@dimen/x").</summary>
        internal static bool TryParseDimension(string value, out float pixels)
        {
            pixels = 0;
            if (value == null) return false;
            value = value.Trim();
            string kind, name;
            bool framework;
            if (TryParseReference(value, out kind, out name, out framework))
            {
                // Framework references such as @android:dimen/... give false here, though Android
                // resolves them to the platform's values.
                if (framework || kind != "dimen") return false;
                XElement element = GetValue("dimen", name);
                return element != null && TryParseDimension(element.Value, out pixels);
            }
            string[] units = { "dip", "dp", "sp", "px", "pt", "in", "mm" };
            foreach (string unit in units)
            {
                if (!value.EndsWith(unit, StringComparison.OrdinalIgnoreCase)) continue;
                float number;
                if (!float.TryParse(value.Substring(0, value.Length - unit.Length), NumberStyles.Float, CultureInfo.InvariantCulture, out number)) return false;
                float density = Android.Util.DisplayMetrics.DeviceDensity;
                switch (unit)
                {
                    case "dip":
                    case "dp":
                    // Here sp is scaled by density alone. Android multiplies sp by the scaled
                    // density, which also carries the user's font size setting, so text sizes
                    // differ once that setting is not the default.
                    case "sp": pixels = number * density; break;
                    case "pt": pixels = number * Android.Util.DisplayMetrics.DeviceDpi / 72f; break;
                    case "in": pixels = number * Android.Util.DisplayMetrics.DeviceDpi; break;
                    case "mm": pixels = number * Android.Util.DisplayMetrics.DeviceDpi / 25.4f; break;
                    default: pixels = number; break;
                }
                return true;
            }
            return float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out pixels);
        }

        internal static bool TryParseInt(string value, out int result)
        {
            result = 0;
            if (value == null) return false;
            value = value.Trim();
            string kind, name;
            bool framework;
            if (TryParseReference(value, out kind, out name, out framework))
            {
                // A framework reference such as @android:integer/... gives false here, where
                // Android reads the platform's value.
                if (framework) return false;
                XElement element = GetValue(kind, name);
                return element != null && TryParseInt(element.Value, out result);
            }
            if (value.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                return int.TryParse(value.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out result);
            }
            return int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);
        }

        internal static bool TryParseBool(string value, out bool result)
        {
            result = false;
            if (value == null) return false;
            value = value.Trim();
            string kind, name;
            bool framework;
            if (TryParseReference(value, out kind, out name, out framework))
            {
                // As with integers, a framework reference such as @android:bool/... gives false
                // here instead of the platform's value.
                if (framework) return false;
                XElement element = GetValue(kind, name);
                return element != null && TryParseBool(element.Value, out result);
            }
            return bool.TryParse(value, out result);
        }

        // ---------------------------------------------------------------- styles

        /// <summary>An item of a style (values/styles.xml), following the style's parents.</summary>
        internal static string GetStyleItem(string styleName, string attribute)
        {
            int depth = 0;
            while (!string.IsNullOrEmpty(styleName) && depth++ < 16)
            {
                XElement style = GetValue("style", styleName);
                if (style == null) return null;
                foreach (XElement item in style.Elements().Where(e => e.Name.LocalName == "item"))
                {
                    string itemName = (string)item.Attribute("name");
                    if (itemName == null) continue;
                    if (itemName == attribute || itemName.Replace(':', '_') == attribute || (itemName.StartsWith("android:") && attribute == itemName.Substring(8) && !attribute.Contains(":")))
                    {
                        return item.Value.Trim();
                    }
                }
                string parent = (string)style.Attribute("parent");
                if (parent != null)
                {
                    string kind, name;
                    bool framework;
                    // A parent in the android: namespace ends the search here, so an item that a
                    // style would inherit from a platform style or theme comes back null. Android
                    // keeps reading such items from that platform style.
                    parent = TryParseReference(parent, out kind, out name, out framework) ? (framework ? null : name) : parent;
                }
                else
                {
                    int dot = styleName.Replace('_', '.').LastIndexOf('.');
                    parent = dot > 0 ? styleName.Replace('_', '.').Substring(0, dot) : null;
                }
                styleName = parent;
            }
            return null;
        }
    }
}
