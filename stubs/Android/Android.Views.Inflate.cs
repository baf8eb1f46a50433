// Stand-in for the Android host API (Mono.Android, Android.Views: LayoutInflater, menus, gestures): only the members this app calls.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public class InflateException : Java.Lang.RuntimeException
    {
        public InflateException(string message) : base(message) { }
    }

    /// <summary>Builds the views that a layout file names.</summary>
    public class LayoutInflater : Java.Lang.Object
    {
        private static readonly Dictionary<string, Type> sShortNames = BuildShortNames();
        /// <summary>
        /// Several support classes are built here as plain platform widgets (AppCompatTextView as
        /// TextView, NestedScrollView as ScrollView, ConstraintLayout as RelativeLayout,
        /// AppBarLayout and TextInputLayout as LinearLayout), whereas Android inflates the named
        /// class itself, so the view that code gets back may lack that class's own behavior.
        /// </summary>
        private static readonly Dictionary<string, Type> sJavaNames = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase)
        {
            { "android.support.v7.widget.RecyclerView", typeof(Android.Support.V7.Widget.RecyclerView) },
            { "android.support.v7.widget.Toolbar", typeof(Android.Support.V7.Widget.Toolbar) },
            { "android.support.v7.widget.SearchView", typeof(Android.Support.V7.Widget.SearchView) },
            { "android.support.v7.widget.SwitchCompat", typeof(Android.Support.V7.Widget.SwitchCompat) },
            { "android.support.v7.widget.CardView", typeof(Android.Support.V7.Widget.CardView) },
            { "android.support.v7.widget.AppCompatImageView", typeof(Android.Widget.ImageView) },
            { "android.support.v7.widget.AppCompatTextView", typeof(Android.Widget.TextView) },
            { "android.support.v7.widget.AppCompatButton", typeof(Android.Widget.Button) },
            { "android.support.v7.widget.AppCompatEditText", typeof(Android.Widget.EditText) },
            { "android.support.v7.widget.LinearLayoutCompat", typeof(Android.Support.V7.Widget.LinearLayoutCompat) },
            { "android.support.v4.widget.DrawerLayout", typeof(Android.Support.V4.Widget.DrawerLayout) },
            { "android.support.v4.widget.NestedScrollView", typeof(Android.Widget.ScrollView) },
            { "android.support.v4.view.ViewPager", typeof(Android.Support.V4.View.ViewPager) },
            { "android.support.design.widget.CoordinatorLayout", typeof(Android.Support.Design.Widget.CoordinatorLayout) },
            { "android.support.design.widget.FloatingActionButton", typeof(Android.Support.Design.Widget.FloatingActionButton) },
            { "android.support.design.widget.TabLayout", typeof(Android.Support.Design.Widget.TabLayout) },
            { "android.support.design.widget.AppBarLayout", typeof(Android.Widget.LinearLayout) },
            { "android.support.design.widget.TextInputLayout", typeof(Android.Widget.LinearLayout) },
            { "android.support.constraint.ConstraintLayout", typeof(Android.Widget.RelativeLayout) },
            { "com.sothree.slidinguppanel.SlidingUpPanelLayout", typeof(Com.Sothree.Slidinguppanel.SlidingUpPanelLayout) },
            { "oxyplot.xamarin.android.PlotView", typeof(OxyPlot.Xamarin.Android.PlotView) },
            { "android.webkit.WebView", typeof(Android.Webkit.WebView) },
        };

        private static Dictionary<string, Type> sProjectTypes;
        private static int sProjectTypesAssemblyCount;

        private readonly Context mContext;

        protected LayoutInflater(Context context)
        {
            mContext = context;
        }

        public Context Context { get { return mContext; } }

        public static LayoutInflater From(Context context)
        {
            if (context == null) throw new ArgumentNullException("context");
            return new PhoneLayoutInflater(context);
        }

        public static LayoutInflater FromContext(Context context)
        {
            return From(context);
        }

        public LayoutInflater CloneInContext(Context newContext)
        {
            return From(newContext);
        }

        public View Inflate(int resource, ViewGroup root)
        {
            return Inflate(resource, root, root != null);
        }

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            XDocument doc = AppResources.LoadXml(resource, "layout", Hints(mContext));
            return Inflate(doc.Root, root, attachToRoot);
        }

        /// <summary>The parts to look in first for a resource: the calling code's, then the context's.</summary>
        internal static Assembly[] Hints(Context context)
        {
            var hints = new List<Assembly>();
            Assembly self = typeof(LayoutInflater).Assembly;
            foreach (StackFrame frame in new StackTrace(1, false).GetFrames() ?? new StackFrame[0])
            {
                MethodBase method = frame.GetMethod();
                Type type = method == null ? null : method.DeclaringType;
                if (type == null || type.Assembly == self) continue;
                if (!AppResources.IsAppAssembly(type.Assembly)) continue;
                hints.Add(type.Assembly);
                break;
            }
            for (Type type = context == null ? null : context.GetType(); type != null && type.Assembly != self; type = type.BaseType)
            {
                if (!hints.Contains(type.Assembly)) hints.Add(type.Assembly);
            }
            return hints.ToArray();
        }

        private View Inflate(XElement element, ViewGroup root, bool attachToRoot)
        {
            if (element.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot) throw new InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                InflateChildren(element, root);
                return root;
            }
            View view = CreateViewFromTag(root, element);
            var attrs = new XmlAttributeSet(element);
            ViewGroup.LayoutParams lp = null;
            if (root != null)
            {
                lp = root.GenerateLayoutParams(attrs);
                if (!attachToRoot) view.LayoutParameters = lp;
            }
            ViewGroup group = view as ViewGroup;
            if (group != null) InflateChildren(element, group);
            view.PerformFinishInflate();
            if (root != null && attachToRoot)
            {
                root.AddView(view, lp);
                return root;
            }
            return view;
        }

        private void InflateChildren(XElement parentElement, ViewGroup parent)
        {
            foreach (XElement element in parentElement.Elements())
            {
                string name = element.Name.LocalName;
                if (name == "requestFocus")
                {
                    parent.RequestFocus();
                    continue;
                }
                if (name == "tag")
                {
                    // A <tag> child is skipped in this stub, while Android reads its android:id
                    // and android:value and sets them as a keyed tag on the parent view.
                    continue;
                }
                if (name == "include")
                {
                    Include(element, parent);
                    continue;
                }
                if (name == "fragment")
                {
                    InflateFragment(element, parent);
                    continue;
                }
                if (name == "merge") throw new InflateException("<merge /> must be the root element");
                View view = CreateViewFromTag(parent, element);
                var attrs = new XmlAttributeSet(element);
                ViewGroup.LayoutParams lp = parent.GenerateLayoutParams(attrs);
                ViewGroup group = view as ViewGroup;
                if (group != null) InflateChildren(element, group);
                view.PerformFinishInflate();
                parent.AddView(view, lp);
            }
        }

        private void Include(XElement element, ViewGroup parent)
        {
            string layout = (string)element.Attribute("layout");
            int id = AppResources.ResolveResourceId(layout);
            if (id == 0) throw new InflateException("You must specify a valid layout reference. The layout ID " + layout + " is not valid.");
            XDocument doc = AppResources.LoadXml(id, "layout", Hints(mContext));
            XElement root = doc.Root;
            if (root.Name.LocalName == "merge")
            {
                InflateChildren(root, parent);
                return;
            }
            View view = CreateViewFromTag(parent, root);
            var includeAttrs = new XmlAttributeSet(element);
            ViewGroup.LayoutParams lp;
            // The include's own layout_width/height, when given, replace the included root's.
            if (includeAttrs.Get("android:layout_width") != null && includeAttrs.Get("android:layout_height") != null) lp = parent.GenerateLayoutParams(includeAttrs);
            else lp = parent.GenerateLayoutParams(new XmlAttributeSet(root));
            ViewGroup group = view as ViewGroup;
            if (group != null) InflateChildren(root, group);
            string idValue = includeAttrs.Get("android:id");
            if (idValue != null) view.Id = AppResources.ResolveResourceId(idValue);
            switch (includeAttrs.Get("android:visibility"))
            {
                case "gone": view.Visibility = ViewStates.Gone; break;
                case "invisible": view.Visibility = ViewStates.Invisible; break;
                case "visible": view.Visibility = ViewStates.Visible; break;
            }
            view.PerformFinishInflate();
            parent.AddView(view, lp);
        }

        /// <summary>&lt;fragment android:name="..."&gt;: the fragment is created and added under a frame with the element's id.</summary>
        private void InflateFragment(XElement element, ViewGroup parent)
        {
            var attrs = new XmlAttributeSet(element);
            string className = attrs.Get("android:name") ?? attrs.Get("class");
            // This stub adds an extra FrameLayout that holds the fragment and takes the element's
            // id. Android puts the fragment's own view in the layout with that id, and throws when
            // the element has no android:id, no android:tag and no parent with an id. Here a
            // missing id just gives 0.
            var frame = new Android.Widget.FrameLayout(mContext);
            string idValue = attrs.Get("android:id");
            frame.Id = idValue != null ? AppResources.ResolveResourceId(idValue) : 0;
            string tag = attrs.Get("android:tag");
            parent.AddView(frame, parent.GenerateLayoutParams(attrs));
            var activity = mContext as Android.Support.V4.App.FragmentActivity;
            if (activity == null) throw new InflateException("<fragment> needs a FragmentActivity");
            Type type = FindType(className);
            if (type == null) throw new InflateException("Unable to find fragment class " + className);
            var fragment = (Android.Support.V4.App.Fragment)Activator.CreateInstance(type);
            activity.SupportFragmentManager.AddFromLayout(fragment, frame, tag);
        }

        private View CreateViewFromTag(ViewGroup parent, XElement element)
        {
            string name = element.Name.LocalName;
            if (name == "view") name = (string)element.Attribute("class");
            var attrs = new XmlAttributeSet(element);
            Context context = mContext;
            // Only a context that itself implements IFactory can supply views here. This stub has
            // no SetFactory, whereas Android consults the factories set on the inflater.
            var factory = context as IFactory;
            if (factory != null)
            {
                View made = factory.OnCreateView(name, context, attrs);
                if (made != null) return made;
            }
            Type type = ViewType(name);
            if (type == null) throw new InflateException("Binary XML file: Error inflating class " + name);
            ConstructorInfo constructor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(Context), typeof(IAttributeSet) }, null);
            if (constructor == null) throw new InflateException("Binary XML file: Error inflating class " + name + " (no (Context, IAttributeSet) constructor)");
            try
            {
                return (View)constructor.Invoke(new object[] { context, attrs });
            }
            catch (TargetInvocationException e)
            {
                throw new InflateException("Binary XML file: Error inflating class " + name + ": " + e.InnerException.Message) { Source = e.InnerException.Source };
            }
        }

        internal static Type ViewType(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            Type type;
            if (name.IndexOf('.') < 0)
            {
                if (sShortNames.TryGetValue(name, out type)) return type;
                return FindType(name);
            }
            if (sJavaNames.TryGetValue(name, out type)) return type;
            return FindType(name);
        }

        /// <summary>A project class by its C# or Java-style name (lower-case namespace).</summary>
        internal static Type FindType(string name)
        {
            if (name == null) return null;
            List<Assembly> assemblies = AppResources.AppAssemblies().ToList();
            lock (sJavaNames)
            {
                if (sProjectTypes == null || sProjectTypesAssemblyCount != assemblies.Count)
                {
                    var map = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
                    foreach (Assembly assembly in assemblies)
                    {
                        Type[] types;
                        try
                        {
                            types = assembly.GetTypes();
                        }
                        catch (ReflectionTypeLoadException e)
                        {
                            types = e.Types.Where(t => t != null).ToArray();
                        }
                        foreach (Type candidate in types)
                        {
                            if (candidate.FullName == null) continue;
                            map[candidate.FullName.Replace('+', '.')] = candidate;
                            Android.Runtime.RegisterAttribute register = candidate.GetCustomAttribute<Android.Runtime.RegisterAttribute>(false);
                            if (register != null) map[register.Name.Replace('/', '.')] = candidate;
                        }
                    }
                    sProjectTypes = map;
                    sProjectTypesAssemblyCount = assemblies.Count;
                }
                Type type;
                if (sProjectTypes.TryGetValue(name, out type)) return type;
                // A short name: the only project class of that name.
                if (name.IndexOf('.') < 0)
                {
                    var matches = sProjectTypes.Values.Where(t => t.Name == name && typeof(View).IsAssignableFrom(t)).Distinct().ToList();
                    if (matches.Count == 1) return matches[0];
                }
                return null;
            }
        }

        private static Dictionary<string, Type> BuildShortNames()
        {
            var map = new Dictionary<string, Type>(StringComparer.Ordinal);
            foreach (Type type in typeof(LayoutInflater).Assembly.GetTypes())
            {
                if (!type.IsPublic || !typeof(View).IsAssignableFrom(type)) continue;
                if (type.Namespace == "Android.Widget" || type.Namespace == "Android.Views" || type.Namespace == "Android.Webkit")
                {
                    map[type.Name] = type;
                }
            }
            return map;
        }

        public interface IFactory : IJavaObject
        {
            View OnCreateView(string name, Context context, IAttributeSet attrs);
        }

        private sealed class PhoneLayoutInflater : LayoutInflater
        {
            public PhoneLayoutInflater(Context context) : base(context)
            {
            }
        }
    }

    public interface IMenu : IJavaObject
    {
        IMenuItem Add(string title);
        IMenuItem Add(int groupId, int itemId, int order, string title);
        void Clear();
        IMenuItem FindItem(int id);
        IMenuItem GetItem(int index);
        bool HasVisibleItems { get; }
        void RemoveItem(int id);
        void SetGroupVisible(int group, bool visible);
        int Size();
    }

    public interface IMenuItem : IJavaObject
    {
        View ActionView { get; }
        int GroupId { get; }
        bool HasSubMenu { get; }
        Drawable Icon { get; }
        bool IsCheckable { get; }
        bool IsChecked { get; }
        bool IsEnabled { get; }
        bool IsVisible { get; }
        int ItemId { get; }
        int Order { get; }
        ISubMenu SubMenu { get; }
        string Title { get; }
        IMenuItem SetActionView(View view);
        IMenuItem SetActionView(int resId);
        IMenuItem SetCheckable(bool checkable);
        IMenuItem SetChecked(bool @checked);
        IMenuItem SetEnabled(bool enabled);
        IMenuItem SetIcon(Drawable icon);
        IMenuItem SetIcon(int iconRes);
        IMenuItem SetShowAsActionFlags(ShowAsAction actionEnum);
        void SetShowAsAction(ShowAsAction actionEnum);
        IMenuItem SetTitle(string title);
        IMenuItem SetTitle(int title);
        IMenuItem SetVisible(bool visible);
    }

    public interface ISubMenu : IMenu
    {
        IMenuItem Item { get; }
    }

    [Flags]
    public enum ShowAsAction
    {
        Never = 0,
        IfRoom = 1,
        Always = 2,
        WithText = 4,
        CollapseActionView = 8,
    }

    internal class MenuImpl : Java.Lang.Object, IMenu
    {
        private readonly List<MenuItemImpl> mItems = new List<MenuItemImpl>();

        internal MenuImpl(Context context)
        {
            Context = context;
        }

        internal Context Context { get; private set; }

        internal IReadOnlyList<MenuItemImpl> Items { get { return mItems; } }

        public IMenuItem Add(string title) { return Add(0, 0, 0, title); }

        public IMenuItem Add(int groupId, int itemId, int order, string title)
        {
            var item = new MenuItemImpl(this, groupId, itemId, order, title);
            int index = mItems.FindIndex(i => i.Order > order);
            if (index < 0) mItems.Add(item); else mItems.Insert(index, item);
            return item;
        }

        public void Clear() { mItems.Clear(); }

        public IMenuItem FindItem(int id)
        {
            foreach (MenuItemImpl item in mItems)
            {
                if (item.ItemId == id) return item;
                if (item.SubMenuImpl != null)
                {
                    IMenuItem found = item.SubMenuImpl.FindItem(id);
                    if (found != null) return found;
                }
            }
            return null;
        }

        public IMenuItem GetItem(int index) { return mItems[index]; }

        public bool HasVisibleItems { get { return mItems.Any(i => i.IsVisible); } }

        /// <summary>
        /// Every item with this id is removed, whereas Android's menu removes only the first one it
        /// finds.
        /// </summary>
        public void RemoveItem(int id) { mItems.RemoveAll(i => i.ItemId == id); }

        public void SetGroupVisible(int group, bool visible)
        {
            foreach (MenuItemImpl item in mItems.Where(i => i.GroupId == group)) item.SetVisible(visible);
        }

        public int Size() { return mItems.Count; }

        /// <summary>Reads a menu file into this menu.</summary>
        internal void Inflate(XElement menu, int groupId)
        {
            foreach (XElement element in menu.Elements())
            {
                var attrs = new XmlAttributeSet(element);
                if (element.Name.LocalName == "group")
                {
                    // A group's android:checkableBehavior is not read, so items in a group are not
                    // made checkable or exclusive as they would be on Android.
                    int group = AppResources.ResolveResourceId(attrs.Get("android:id"));
                    Inflate(element, group);
                    bool groupVisible;
                    if (AppResources.TryParseBool(attrs.Get("android:visible"), out groupVisible)) SetGroupVisible(group, groupVisible);
                    continue;
                }
                if (element.Name.LocalName != "item") continue;
                int id = AppResources.ResolveResourceId(attrs.Get("android:id"));
                int order;
                AppResources.TryParseInt(attrs.Get("android:orderInCategory"), out order);
                // showAsAction and android:showAsAction are not read from the file, unlike
                // Android's MenuInflater, so inflated items keep ShowAsAction.Never until code
                // sets the flags.
                var item = (MenuItemImpl)Add(groupId, id, order, AppResources.ResolveString(attrs.Get("android:title")));
                bool flag;
                if (AppResources.TryParseBool(attrs.Get("android:visible"), out flag)) item.SetVisible(flag);
                if (AppResources.TryParseBool(attrs.Get("android:enabled"), out flag)) item.SetEnabled(flag);
                if (AppResources.TryParseBool(attrs.Get("android:checkable"), out flag)) item.SetCheckable(flag);
                if (AppResources.TryParseBool(attrs.Get("android:checked"), out flag)) item.SetChecked(flag);
                string icon = attrs.Get("android:icon") ?? attrs.Get("icon");
                if (icon != null && AppResources.ResolveResourceId(icon) != 0) item.SetIcon(AppResources.ResolveResourceId(icon));
                string actionLayout = attrs.Get("actionLayout") ?? attrs.Get("android:actionLayout");
                string actionViewClass = attrs.Get("actionViewClass") ?? attrs.Get("android:actionViewClass");
                if (actionLayout != null)
                {
                    item.SetActionView(AppResources.ResolveResourceId(actionLayout));
                }
                else if (actionViewClass != null)
                {
                    Type type = LayoutInflater.ViewType(actionViewClass);
                    if (type != null) item.SetActionView((View)Activator.CreateInstance(type, new object[] { Context }));
                }
                XElement sub = element.Elements().FirstOrDefault(e => e.Name.LocalName == "menu");
                if (sub != null)
                {
                    item.SubMenuImpl = new SubMenuImpl(Context, item);
                    item.SubMenuImpl.Inflate(sub, 0);
                }
            }
        }
    }

    internal sealed class SubMenuImpl : MenuImpl, ISubMenu
    {
        internal SubMenuImpl(Context context, IMenuItem item) : base(context)
        {
            Item = item;
        }

        public IMenuItem Item { get; private set; }
    }

    internal sealed class MenuItemImpl : Java.Lang.Object, IMenuItem
    {
        private readonly MenuImpl mMenu;

        internal MenuItemImpl(MenuImpl menu, int groupId, int itemId, int order, string title)
        {
            mMenu = menu;
            GroupId = groupId;
            ItemId = itemId;
            Order = order;
            Title = title;
            IsVisible = true;
            IsEnabled = true;
        }

        internal SubMenuImpl SubMenuImpl { get; set; }

        public View ActionView { get; private set; }
        public int GroupId { get; private set; }
        public bool HasSubMenu { get { return SubMenuImpl != null; } }
        public Drawable Icon { get; private set; }
        public bool IsCheckable { get; private set; }
        public bool IsChecked { get; private set; }
        public bool IsEnabled { get; private set; }
        public bool IsVisible { get; private set; }
        public int ItemId { get; private set; }
        public int Order { get; private set; }
        public ISubMenu SubMenu { get { return SubMenuImpl; } }
        public string Title { get; private set; }
        internal ShowAsAction ShowAsAction { get; private set; }

        public IMenuItem SetActionView(View view) { ActionView = view; return this; }

        public IMenuItem SetActionView(int resId)
        {
            ActionView = LayoutInflater.From(mMenu.Context).Inflate(resId, null, false);
            return this;
        }

        public IMenuItem SetCheckable(bool checkable) { IsCheckable = checkable; return this; }
        public IMenuItem SetChecked(bool @checked) { IsChecked = @checked; return this; }
        public IMenuItem SetEnabled(bool enabled) { IsEnabled = enabled; return this; }
        public IMenuItem SetIcon(Drawable icon) { Icon = icon; return this; }
        public IMenuItem SetIcon(int iconRes) { Icon = iconRes == 0 ? null : Drawable.FromResource(iconRes); return this; }
        public IMenuItem SetShowAsActionFlags(ShowAsAction actionEnum) { ShowAsAction = actionEnum; return this; }
        public void SetShowAsAction(ShowAsAction actionEnum) { ShowAsAction = actionEnum; }
        public IMenuItem SetTitle(string title) { Title = title; return this; }
        public IMenuItem SetTitle(int title) { Title = mMenu.Context.GetString(title); return this; }
        public IMenuItem SetVisible(bool visible) { IsVisible = visible; return this; }

        public override string ToString() { return Title; }
    }

    /// <summary>Fills a menu from a menu file.</summary>
    public class MenuInflater : Java.Lang.Object
    {
        private readonly Context mContext;

        public MenuInflater(Context context)
        {
            mContext = context;
        }

        public void Inflate(int menuRes, IMenu menu)
        {
            XDocument doc = AppResources.LoadXml(menuRes, null, LayoutInflater.Hints(mContext));
            if (doc.Root.Name.LocalName != "menu") throw new InflateException("Expecting menu, got " + doc.Root.Name.LocalName);
            var impl = menu as MenuImpl;
            // Android fills any Menu. This stub accepts only its own MenuImpl and throws for any
            // other IMenu.
            if (impl == null) throw new Java.Lang.IllegalArgumentException("Not a menu of this host");
            impl.Inflate(doc.Root, 0);
        }
    }

    /// <summary>Turns touch events into gestures (only the events the host sends: taps and long presses).</summary>
    public class GestureDetector : Java.Lang.Object
    {
        private readonly IOnGestureListener mListener;
        private MotionEvent mDown;

        public GestureDetector(Context context, IOnGestureListener listener)
        {
            mListener = listener;
        }

        public GestureDetector(IOnGestureListener listener)
        {
            mListener = listener;
        }

        /// <summary>
        /// Only Down and Up are handled, and the context passed to the constructor is ignored. Move
        /// events, scrolls, show-press, long press and double taps never reach the listener,
        /// whereas Android reports them and measures touch slop and fling velocity with a velocity
        /// tracker.
        /// </summary>
        public bool OnTouchEvent(MotionEvent ev)
        {
            switch (ev.Action)
            {
                case MotionEventActions.Down:
                    mDown = MotionEvent.Obtain(ev);
                    return mListener.OnDown(ev);
                case MotionEventActions.Up:
                    MotionEvent down = mDown;
                    if (down == null) return false;
                    float dx = ev.GetX() - down.GetX();
                    mDown = null;
                    // A release counts as a fling when the horizontal travel exceeds 8 times the
                    // density. The velocity passed on is just that distance times 10, with 0 for
                    // vertical. For example, at density 2 a 20-pixel move gives a fling with
                    // velocityX 200, while a 10-pixel move gives a single tap. Vertical travel
                    // never produces a fling.
                    if (Math.Abs(dx) > 8 * DisplayMetrics.DeviceDensity)
                    {
                        return mListener.OnFling(down, ev, dx * 10, 0);
                    }
                    return mListener.OnSingleTapUp(ev);
                default:
                    return false;
            }
        }

        public interface IOnGestureListener : IJavaObject
        {
            bool OnDown(MotionEvent e);
            bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);
            void OnLongPress(MotionEvent e);
            bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);
            void OnShowPress(MotionEvent e);
            bool OnSingleTapUp(MotionEvent e);
        }
    }
}
