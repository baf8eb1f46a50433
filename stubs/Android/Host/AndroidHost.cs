// Stand-in for the Android host (the system side): the activity stack and the small API that a console host program drives.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;
using Android.Support.V7.Widget.Helper;

namespace Android.App
{
    /// <summary>
    /// What a host program uses to play the Android system for the app: start it, see the top
    /// screen, act on it as a user would. Call everything on one thread (the UI thread); after an
    /// action, call WaitIdle to let the app's queued and awaited work run.
    /// </summary>
    public static class AndroidHost
    {
        private static readonly List<Dialog> sDialogs = new List<Dialog>();
        private static readonly List<string> sToasts = new List<string>();
        private static readonly List<Notification> sNotifications = new List<Notification>();
        private static readonly List<Intent> sExternalIntents = new List<Intent>();
        private static Intent sExternalRequest;
        private static Activity sExternalCaller;
        private static Action<Result, Intent> sExternalAnswer;
        private static readonly List<Exception> sErrors = new List<Exception>();
        private static string sDataDirectory;

        // ------------------------------------------------------------ settings (before Start)

        /// <summary>Folder standing for the device's storage (files, cache, external storage). Default: a temp folder.</summary>
        public static string DataDirectory
        {
            get
            {
                if (sDataDirectory == null)
                {
                    sDataDirectory = Path.Combine(Path.GetTempPath(), "android-host-" + System.Diagnostics.Process.GetCurrentProcess().Id);
                    Directory.CreateDirectory(sDataDirectory);
                }
                return sDataDirectory;
            }
            set
            {
                sDataDirectory = value;
                if (value != null) Directory.CreateDirectory(value);
            }
        }

        /// <summary>Folder holding the app's assets (what AssetManager.Open reads).</summary>
        public static string AssetsDirectory { get; set; }

        public static string PackageName { get; set; } = "app.host";

        public static string VersionName { get; set; } = "1.0";

        public static int VersionCode { get; set; } = 1;

        /// <summary>The device's Android id (Settings.Secure.AndroidId).</summary>
        public static string DeviceId { get; set; } = "0123456789abcdef";

        /// <summary>How the device is held: the orientation of every activity that requests none. Changed by Rotate.</summary>
        public static Android.Content.Res.Orientation DeviceOrientation { get; private set; } = Android.Content.Res.Orientation.Portrait;

        /// <summary>The application theme ([Application(Theme = ...)]), as a style name.</summary>
        internal static string ApplicationThemeName { get; private set; }

        // ------------------------------------------------------------ start and run

        public static Application Application { get; private set; }

        /// <summary>
        /// Makes the calling thread the UI thread, loads the app's parts, creates the Application
        /// subclass and calls its OnCreate.
        /// </summary>
        public static Application Start(Type applicationType)
        {
            // Environment.SpecialFolder.Personal is the app's files folder, as on a device.
            System.Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", Directory.CreateDirectory(Path.Combine(DataDirectory, "files")).FullName);
            UiLoop.Attach();
            UiLoop.UnhandledException += e =>
            {
                lock (sErrors) sErrors.Add(e);
                Console.Error.WriteLine("Unhandled exception on the UI thread: " + e);
            };
            AppResources.LoadAppAssemblies(applicationType.Assembly);
            AppResources.LoadAppAssemblies(Assembly.GetEntryAssembly());
            ApplicationAttribute attribute = (ApplicationAttribute)Attribute.GetCustomAttribute(applicationType, typeof(ApplicationAttribute), false);
            string kind, name;
            bool framework;
            if (attribute != null && attribute.Theme != null && AppResources.TryParseReference(attribute.Theme, out kind, out name, out framework) && !framework) ApplicationThemeName = name;
            // An [Application] class is created through its (IntPtr, JniHandleOwnership) constructor, as on a device.
            Application = applicationType.GetConstructor(new[] { typeof(IntPtr), typeof(Android.Runtime.JniHandleOwnership) }) != null
                ? (Application)Activator.CreateInstance(applicationType, IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer)
                : (Application)Activator.CreateInstance(applicationType, true);
            Application.OnCreate();
            return Application;
        }

        /// <summary>Starts the activity marked [Activity(MainLauncher = true)], as tapping the app icon does.</summary>
        public static void LaunchMainActivity()
        {
            Type launcher = ActivityStack.ActivityTypes().FirstOrDefault(t =>
            {
                var a = (ActivityAttribute)Attribute.GetCustomAttribute(t, typeof(ActivityAttribute), false);
                return a != null && a.MainLauncher;
            });
            if (launcher == null) throw new ActivityNotFoundException("No activity has [Activity(MainLauncher = true)]");
            var intent = new Intent(Application, launcher);
            intent.SetAction(Intent.ActionMain);
            intent.AddCategory(Intent.CategoryLauncher);
            intent.AddFlags(ActivityFlags.NewTask);
            ActivityStack.Start(Application, intent, -1, null);
        }

        /// <summary>Starts an activity from outside the app (e.g. opening a notification).</summary>
        public static void StartActivity(Intent intent)
        {
            ActivityStack.Start(Application, intent, -1, null);
        }

        /// <summary>Runs the UI work that is due now; returns how many items ran.</summary>
        public static int RunPending()
        {
            return UiLoop.RunPending();
        }

        /// <summary>Runs UI work until nothing has arrived for quietMillis, or timeoutMillis passed. True when idle.</summary>
        public static bool WaitIdle(int quietMillis = 200, int timeoutMillis = 30000)
        {
            return UiLoop.WaitIdle(quietMillis, timeoutMillis);
        }

        /// <summary>Finishes every activity and terminates the application.</summary>
        public static void Stop()
        {
            ActivityStack.FinishAll();
            UiLoop.WaitIdle(50, 10000);
            if (Application != null) Application.OnTerminate();
        }

        // ------------------------------------------------------------ what is on screen

        public static Activity TopActivity { get { return ActivityStack.Top; } }

        /// <summary>The activities, bottom first.</summary>
        public static IReadOnlyList<Activity> Activities { get { return ActivityStack.All; } }

        /// <summary>The dialogs shown, oldest first.</summary>
        public static IReadOnlyList<Dialog> Dialogs
        {
            get { lock (sDialogs) return sDialogs.ToList(); }
        }

        /// <summary>The newest dialog shown above the top activity, or null.</summary>
        public static Dialog TopDialog
        {
            get
            {
                Activity top = TopActivity;
                lock (sDialogs)
                {
                    return sDialogs.LastOrDefault(d => d.IsShowing && (top == null || d.OwnerActivity == null || d.OwnerActivity == top || d.Context == top));
                }
            }
        }

        /// <summary>The root view of the top window: the top dialog's, else the top activity's.</summary>
        public static View TopWindowView
        {
            get
            {
                Dialog dialog = TopDialog;
                if (dialog != null) return dialog.Window.DecorView;
                Activity top = TopActivity;
                return top == null ? null : top.Window.DecorView;
            }
        }

        /// <summary>The fragments added to an activity (its own, then each one's children).</summary>
        public static IReadOnlyList<Android.Support.V4.App.Fragment> GetFragments(Activity activity)
        {
            var result = new List<Android.Support.V4.App.Fragment>();
            var support = activity as Android.Support.V4.App.FragmentActivity;
            if (support != null) support.SupportFragmentManager.Collect(result);
            return result;
        }

        /// <summary>The top activity's options menu items that are visible (the menu is built if it was not yet).</summary>
        public static IReadOnlyList<IMenuItem> GetMenuItems()
        {
            Activity top = TopActivity;
            if (top == null) return new List<IMenuItem>();
            if (top.OptionsMenu == null) top.BuildMenu();
            return ((MenuImpl)top.OptionsMenu).Items.Where(i => i.IsVisible).Cast<IMenuItem>().ToList();
        }

        /// <summary>Texts of the toasts shown so far.</summary>
        public static IReadOnlyList<string> Toasts { get { lock (sToasts) return sToasts.ToList(); } }

        /// <summary>Notifications posted and not cancelled.</summary>
        public static IReadOnlyList<Notification> Notifications { get { lock (sNotifications) return sNotifications.ToList(); } }

        /// <summary>Intents that left the app (browser, mail, camera...): no app of this device takes them.</summary>
        public static IReadOnlyList<Intent> ExternalIntents { get { lock (sExternalIntents) return sExternalIntents.ToList(); } }

        /// <summary>Exceptions that UI work threw (the app would have crashed on a device).</summary>
        public static IReadOnlyList<Exception> Errors { get { lock (sErrors) return sErrors.ToList(); } }

        /// <summary>The resource name of an id ("toolbar"), or null.</summary>
        public static string ResourceName(int id)
        {
            return id == 0 || id == -1 ? null : AppResources.GetName(id);
        }

        /// <summary>The id of a named resource of a kind ("id", "layout"...), or 0.</summary>
        public static int ResourceId(string kind, string name)
        {
            return AppResources.GetId(kind, name, false);
        }

        /// <summary>A view and its descendants, depth first (without closed drawers and off-screen pager pages).</summary>
        public static IEnumerable<View> Walk(View root)
        {
            if (root == null) yield break;
            yield return root;
            var group = root as ViewGroup;
            if (group == null) yield break;
            var drawers = group as Android.Support.V4.Widget.DrawerLayout;
            var pager = group as Android.Support.V4.View.ViewPager;
            foreach (View child in group.Children.ToList())
            {
                if (drawers != null && drawers.IsDrawer(child) && !drawers.IsDrawerOpen(child)) continue;
                if (pager != null && !pager.IsCurrentPageView(child)) continue;
                foreach (View view in Walk(child)) yield return view;
            }
        }

        /// <summary>Whether a view and its ancestors are visible.</summary>
        public static bool IsVisible(View view)
        {
            for (View v = view; v != null; v = v.Parent as View)
            {
                if (v.Visibility != ViewStates.Visible) return false;
            }
            return true;
        }

        /// <summary>What a view shows: text (or hint), image resource, checked state and the like.</summary>
        public static string Describe(View view)
        {
            var parts = new List<string>();
            var text = view as TextView;
            if (text != null)
            {
                if (!string.IsNullOrEmpty(text.Text)) parts.Add("\"" + (text.TransformationMethod is Android.Text.Method.PasswordTransformationMethod ? new string('*', text.Text.Length) : text.Text) + "\"");
                else if (!string.IsNullOrEmpty(text.Hint)) parts.Add("hint \"" + text.Hint + "\"");
                if (!string.IsNullOrEmpty(text.Error)) parts.Add("error \"" + text.Error + "\"");
            }
            var compound = view as CompoundButton;
            if (compound != null) parts.Add(compound.Checked ? "checked" : "unchecked");
            var image = view as ImageView;
            if (image != null && image.Drawable != null) parts.Add("image " + image.Drawable);
            var picker = view as NumberPicker;
            if (picker != null) parts.Add("value " + picker.Display(picker.Value));
            var date = view as DatePicker;
            if (date != null) parts.Add(string.Format("date {0:0000}-{1:00}-{2:00}", date.Year, date.Month + 1, date.DayOfMonth));
            var time = view as TimePicker;
            if (time != null) parts.Add(string.Format("time {0:00}:{1:00}", time.Hour, time.Minute));
            var progress = view as ProgressBar;
            if (progress != null && !progress.Indeterminate) parts.Add("progress " + progress.Progress + "/" + progress.Max);
            var web = view as Android.Webkit.WebView;
            if (web != null && web.Data != null) parts.Add("html " + web.Data.Length + " chars");
            var pager = view as Android.Support.V4.View.ViewPager;
            if (pager != null) parts.Add("page " + pager.CurrentItem + (pager.Adapter != null ? "/" + pager.Adapter.Count : string.Empty));
            var tabs = view as Android.Support.Design.Widget.TabLayout;
            if (tabs != null) parts.Add("tabs " + string.Join("|", tabs.TabTexts()) + " selected " + tabs.SelectedTabPosition);
            var plot = view as OxyPlot.Xamarin.Android.PlotView;
            if (plot != null) parts.Add(plot.Describe());
            var recycler = view as Android.Support.V7.Widget.RecyclerView;
            if (recycler != null && recycler.GetAdapter() != null) parts.Add("rows " + recycler.GetAdapter().ItemCount);
            var list = view as AdapterView;
            if (list != null) parts.Add("rows " + list.Count);
            if (!view.Enabled) parts.Add("disabled");
            if (view.Selected) parts.Add("selected");
            if (view.IsFocused) parts.Add("focused");
            if (!string.IsNullOrEmpty(view.ContentDescription)) parts.Add("desc \"" + view.ContentDescription + "\"");
            return string.Join(", ", parts);
        }

        // ------------------------------------------------------------ acting as the user

        /// <summary>Taps a view: touch down and up reach it (or the ancestor that takes them), as a finger would.</summary>
        public static void Click(View view)
        {
            RequireActionable(view);
            long now = UiLoop.Now;
            Act(() => TouchPath.Tap(view, now));
        }

        /// <summary>Long-presses a view (or the nearest ancestor that takes long clicks).</summary>
        public static bool LongClick(View view)
        {
            RequireActionable(view);
            for (View v = view; v != null; v = v.Parent as View)
            {
                if (v.LongClickable && v.Enabled && v.HasLongClickHandler)
                {
                    bool handled = false;
                    View target = v;
                    Act(() => handled = target.PerformLongClick());
                    return handled;
                }
            }
            return false;
        }

        /// <summary>Swipes the list row holding a view off to the left, over a list with an ItemTouchHelper.</summary>
        public static void Swipe(View view)
        {
            ItemTouchHelper helper = TouchHelperOf(view, out RecyclerView list, out RecyclerView.ViewHolder holder);
            bool swiped = false;
            Act(() => swiped = helper.Swipe(holder, ItemTouchHelper.Left));
            if (!swiped) throw new InvalidOperationException("the row of " + view + " does not swipe");
        }

        /// <summary>Drags the list row holding a view onto the place of the row holding target, one row at a time, and lets go.</summary>
        public static void Drag(View view, View target)
        {
            ItemTouchHelper helper = TouchHelperOf(view, out RecyclerView list, out RecyclerView.ViewHolder holder);
            int at = holder.AdapterPosition, to = list.FindContainingViewHolder(target).AdapterPosition;
            bool moved = true;
            while (moved && at != to)
            {
                int from = at, next = at + Math.Sign(to - at);
                Act(() => moved = helper.DragOver(from, next));
                if (moved) at = next;
            }
            int drop = at;
            Act(() => helper.Drop(drop));
        }

        private static ItemTouchHelper TouchHelperOf(View view, out RecyclerView list, out RecyclerView.ViewHolder holder)
        {
            RequireActionable(view);
            list = null;
            for (View v = view.Parent as View; v != null && list == null; v = v.Parent as View) list = v as RecyclerView;
            holder = list == null ? null : list.FindContainingViewHolder(view);
            ItemTouchHelper helper = list == null ? null : list.Decorations.OfType<ItemTouchHelper>().FirstOrDefault();
            if (holder == null || helper == null) throw new InvalidOperationException(view + " is no row of a list that takes swipes or drags");
            return helper;
        }

        /// <summary>Types text into a field: it takes the focus, its text is replaced (the text watchers are told).</summary>
        public static void TypeText(View view, string text)
        {
            RequireActionable(view);
            var field = view as TextView;
            if (field == null)
            {
                field = Walk(view).OfType<EditText>().FirstOrDefault(IsVisible);
                if (field == null) throw new InvalidOperationException(view + " takes no text");
            }
            Act(() =>
            {
                field.RequestFocus();
                field.Text = text ?? string.Empty;
                var edit = field as EditText;
                if (edit != null) edit.SetSelection(edit.Text.Length);
            });
        }

        /// <summary>Presses the keyboard's action key (done, next, go...) in a field.</summary>
        public static bool PressEditorAction(TextView view, Android.Views.InputMethods.ImeAction action)
        {
            RequireActionable(view);
            bool handled = false;
            Act(() => handled = view.PerformEditorAction(action));
            return handled;
        }

        /// <summary>
        /// Picks an item: a list row (clicked), a recycler row (its row
        /// view is tapped), a pager page or tab (swiped to / tapped), a number picker value.
        /// </summary>
        public static void Pick(View view, int position)
        {
            RequireActionable(view);
            var adapterView = view as AdapterView;
            if (adapterView != null)
            {
                Act(() => adapterView.PerformPick(position));
                return;
            }
            var recycler = view as Android.Support.V7.Widget.RecyclerView;
            if (recycler != null)
            {
                Android.Support.V7.Widget.RecyclerView.ViewHolder holder = recycler.FindViewHolderForAdapterPosition(position);
                if (holder == null) throw new ArgumentOutOfRangeException("position", "No row " + position + " is laid out");
                Click(holder.ItemView);
                return;
            }
            var pager = view as Android.Support.V4.View.ViewPager;
            if (pager != null)
            {
                Act(() => pager.PerformSwipeTo(position));
                return;
            }
            var tabs = view as Android.Support.Design.Widget.TabLayout;
            if (tabs != null)
            {
                Act(() => tabs.PerformTabClick(position));
                return;
            }
            var picker = view as NumberPicker;
            if (picker != null)
            {
                Act(() => picker.PerformPick(position));
                return;
            }
            throw new InvalidOperationException(view + " has nothing to pick");
        }

        /// <summary>Sets a date picker as the user's taps would (month 1-12).</summary>
        public static void PickDate(DatePicker picker, int year, int month, int day)
        {
            RequireActionable(picker);
            Act(() => picker.UpdateDate(year, month - 1, day));
        }

        /// <summary>Sets a time picker as the user's taps would.</summary>
        public static void PickTime(TimePicker picker, int hour, int minute)
        {
            RequireActionable(picker);
            Act(() =>
            {
                picker.Hour = hour;
                picker.Minute = minute;
            });
        }

        /// <summary>Picks an item of the top activity's options menu by id; false when no such item is visible and enabled.</summary>
        public static bool SelectMenuItem(int itemId)
        {
            Activity top = TopActivity;
            if (top == null) return false;
            IMenuItem item = GetMenuItems().FirstOrDefault(i => i.ItemId == itemId);
            if (item == null || !item.IsEnabled) return false;
            Act(() => top.PerformMenuItemSelected(item));
            return true;
        }

        /// <summary>Taps the action bar's Up/home button (the drawer toggle where there is one).</summary>
        public static void Home()
        {
            Activity top = TopActivity;
            if (top == null) return;
            var home = new MenuImpl(top).Add(0, Android.Resource.Id.Home, 0, "home");
            Act(() => top.PerformMenuItemSelected(home));
        }

        /// <summary>
        /// Plays the outside app that the app waits on (AwaitingExternal) as the user picks FILE in it: a camera (an intent
        /// with EXTRA_OUTPUT; the one a chooser offers when camera is set) gets the file's bytes written to that output and
        /// answers OK; a gallery or file picker answers OK with a content URI of the file, which ContentResolver opens.
        /// </summary>
        public static void AnswerExternal(string file, bool camera)
        {
            if (!File.Exists(file)) throw new FileNotFoundException("no file " + file, file);
            Intent target = AwaitingExternal ?? throw new InvalidOperationException("no outside app waits for an answer");
            if (target.Action == Intent.ActionChooser)
            {
                var offered = (target.GetParcelableArrayExtra(Intent.ExtraInitialIntents) ?? new IParcelable[0]).OfType<Intent>().ToList();
                offered.Add(target.GetParcelableExtra(Intent.ExtraIntent) as Intent);
                target = offered.FirstOrDefault(i => i != null && i.HasExtra(Android.Provider.MediaStore.ExtraOutput) == camera)
                    ?? throw new InvalidOperationException("the chooser offers no " + (camera ? "camera" : "picker"));
            }
            var output = target.GetParcelableExtra(Android.Provider.MediaStore.ExtraOutput) as Android.Net.Uri;
            if (output != null)
            {
                File.Copy(file, output.Path, true);
                AnswerExternal(Result.Ok, null);
                return;
            }
            AnswerExternal(Result.Ok, new Intent().SetData(ContentResolver.InsertMedia(file)));
        }

        /// <summary>The intent of the outside app that the app started for a result and that has not answered, or null.</summary>
        public static Intent AwaitingExternal { get { lock (sExternalIntents) return sExternalRequest; } }

        /// <summary>Presses Back: an outside app that the app waits on closes without a result, else the top dialog is cancelled, else the top activity gets the Back key.</summary>
        public static void Back()
        {
            if (AnswerExternal(Result.Canceled, null)) return;
            Dialog dialog = TopDialog;
            if (dialog != null)
            {
                Act(dialog.OnBackPressed);
                return;
            }
            Activity top = TopActivity;
            if (top == null) return;
            Act(() =>
            {
                var down = new KeyEvent(KeyEventActions.Down, Keycode.Back);
                top.OnKeyDown(Keycode.Back, down);
                var up = new KeyEvent(KeyEventActions.Up, Keycode.Back);
                up.IsTracking = down.IsTracking;
                top.OnKeyUp(Keycode.Back, up);
            });
        }

        /// <summary>
        /// Turns the device (to the other orientation when none is given). The top activity, unless it
        /// requests an orientation, is created anew with its saved state, or gets OnConfigurationChanged
        /// where its [Activity] declares ConfigurationChanges for orientation; the activities below follow
        /// when they come back to the top.
        /// </summary>
        public static void Rotate(Android.Content.Res.Orientation? orientation = null)
        {
            DeviceOrientation = orientation ?? (DeviceOrientation == Android.Content.Res.Orientation.Landscape ? Android.Content.Res.Orientation.Portrait : Android.Content.Res.Orientation.Landscape);
            Act(ActivityStack.ApplyDeviceOrientation);
        }

        /// <summary>Opens a posted notification (starts its content intent).</summary>
        public static void OpenNotification(Notification notification)
        {
            if (notification.ContentIntent != null) Act(notification.ContentIntent.Send);
            if (notification.AutoCancel) CancelNotification(notification.Tag, notification.Id);
        }

        /// <summary>Runs a user action on the UI thread; what the app throws is kept in Errors (a crash on a device).</summary>
        private static void Act(Action action)
        {
            UiLoop.Execute(action);
        }

        private static void RequireActionable(View view)
        {
            if (view == null) throw new ArgumentNullException("view");
            if (!IsVisible(view)) throw new InvalidOperationException(view + " is not visible");
            if (!view.IsAttachedToWindow) throw new InvalidOperationException(view + " is not on screen");
        }

        // ------------------------------------------------------------ records kept by the stand-in

        internal static void AddDialog(Dialog dialog)
        {
            lock (sDialogs)
            {
                sDialogs.Remove(dialog);
                sDialogs.Add(dialog);
            }
        }

        internal static void RemoveDialog(Dialog dialog)
        {
            lock (sDialogs) sDialogs.Remove(dialog);
        }

        internal static bool HasDialog(Dialog dialog)
        {
            lock (sDialogs) return sDialogs.Contains(dialog);
        }

        internal static void RecordToast(Toast toast)
        {
            string text = toast.Text;
            if (text == null && toast.View != null)
            {
                text = string.Join(" ", Walk(toast.View).OfType<TextView>().Where(t => !string.IsNullOrEmpty(t.Text) && IsVisible(t)).Select(t => t.Text));
            }
            lock (sToasts) sToasts.Add(text ?? string.Empty);
        }

        internal static void PostNotification(Notification notification)
        {
            lock (sNotifications)
            {
                sNotifications.RemoveAll(n => n.Id == notification.Id && n.Tag == notification.Tag);
                sNotifications.Add(notification);
            }
        }

        internal static void CancelNotification(string tag, int? id)
        {
            lock (sNotifications) sNotifications.RemoveAll(n => id == null || (n.Id == id && n.Tag == tag));
        }

        internal static void RecordExternal(Intent intent)
        {
            lock (sExternalIntents) sExternalIntents.Add(intent);
        }

        internal static void AwaitExternal(Intent intent, Activity caller, Action<Result, Intent> answer)
        {
            lock (sExternalIntents)
            {
                sExternalRequest = intent;
                sExternalCaller = caller;
                sExternalAnswer = answer;
            }
            UiLoop.Post(() => { if (caller.LifecycleState == Activity.State.Resumed) caller.PerformPause(); });
        }

        // The outside app gives its answer and closes: the caller gets the result, then resumes.
        private static bool AnswerExternal(Result code, Intent data)
        {
            Activity caller;
            Action<Result, Intent> answer;
            lock (sExternalIntents)
            {
                caller = sExternalCaller;
                answer = sExternalAnswer;
                sExternalRequest = null;
                sExternalCaller = null;
                sExternalAnswer = null;
            }
            if (answer == null) return false;
            Act(() =>
            {
                answer(code, data);
                if (caller.LifecycleState == Activity.State.Paused) caller.PerformResume();
            });
            return true;
        }

        internal static void RecordBroadcast(Intent intent)
        {
        }
    }

    /// <summary>Delivers a tap along the view tree, as the platform's touch dispatch does.</summary>
    internal static class TouchPath
    {
        internal static void Tap(View target, long now)
        {
            var path = new List<View>();
            for (View v = target; v != null; v = v.Parent as View) path.Insert(0, v);
            MotionEvent down = MotionEvent.Obtain(now, now, MotionEventActions.Down, 0f, 0f, MetaKeyStates.None);
            View handler = Dispatch(path, down);
            MotionEvent up = MotionEvent.Obtain(now, now + 50, MotionEventActions.Up, 0f, 0f, MetaKeyStates.None);
            if (handler != null)
            {
                if (handler is AdapterView && handler != target)
                {
                    ClickRow((AdapterView)handler, path);
                    return;
                }
                handler.DispatchTouchEvent(up);
            }
        }

        // Parents may intercept on the way down; the deepest view that takes the event gets the rest.
        private static View Dispatch(List<View> path, MotionEvent e)
        {
            for (int i = 0; i < path.Count - 1; i++)
            {
                var group = path[i] as ViewGroup;
                if (group != null && group.OnInterceptTouchEvent(e))
                {
                    return group.DispatchTouchEvent(e) ? group : null;
                }
            }
            for (int i = path.Count - 1; i >= 0; i--)
            {
                View v = path[i];
                if (v is AdapterView && i < path.Count - 1)
                {
                    return v.Enabled ? v : null;
                }
                if (v.DispatchTouchEvent(e)) return v;
            }
            return null;
        }

        private static void ClickRow(AdapterView list, List<View> path)
        {
            int index = path.IndexOf(list);
            View row = index + 1 < path.Count ? path[index + 1] : null;
            if (row == null) return;
            int position = list.GetPositionForView(row);
            if (position == AdapterView.InvalidPosition) return;
            if (list.Adapter != null && !list.Adapter.IsEnabled(position)) return;
            list.PerformItemClick(row, position, list.GetItemIdAtPosition(position));
        }
    }

    /// <summary>The task's activities and their lifecycle.</summary>
    internal static class ActivityStack
    {
        private sealed class Record
        {
            public Activity Activity;
            public Intent Intent;
            public Type Type;
            public Record ResultTo;
            public Android.Support.V4.App.Fragment ResultWho;
            public int RequestCode = -1;
            public bool NoHistory;
            public Android.Content.Res.Orientation Orientation;
            public Bundle SavedState;
            public readonly List<Action<Activity>> PendingResults = new List<Action<Activity>>();
        }

        private static readonly List<Record> sStack = new List<Record>();
        private static List<Type> sActivityTypes;
        private static int sActivityTypesAssemblyCount;

        internal static Activity Top
        {
            get
            {
                lock (sStack)
                {
                    Record record = sStack.LastOrDefault(r => r.Activity != null && !r.Activity.IsFinishing);
                    return record == null ? null : record.Activity;
                }
            }
        }

        internal static IReadOnlyList<Activity> All
        {
            get { lock (sStack) return sStack.Where(r => r.Activity != null).Select(r => r.Activity).ToList(); }
        }

        internal static List<Type> ActivityTypes()
        {
            List<Assembly> assemblies = AppResources.AppAssemblies().ToList();
            if (sActivityTypes == null || sActivityTypesAssemblyCount != assemblies.Count)
            {
                var types = new List<Type>();
                foreach (Assembly assembly in assemblies)
                {
                    Type[] all;
                    try
                    {
                        all = assembly.GetTypes();
                    }
                    catch (ReflectionTypeLoadException e)
                    {
                        all = e.Types.Where(t => t != null).ToArray();
                    }
                    types.AddRange(all.Where(t => typeof(Activity).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null));
                }
                sActivityTypes = types;
                sActivityTypesAssemblyCount = assemblies.Count;
            }
            return sActivityTypes;
        }

        /// <summary>An activity class by Java-style, C# or [Activity(Name)] name.</summary>
        internal static Type FindComponentType(string className)
        {
            if (className == null) return null;
            foreach (Type type in ActivityTypes())
            {
                var attribute = (ActivityAttribute)Attribute.GetCustomAttribute(type, typeof(ActivityAttribute), false);
                if (attribute != null && string.Equals(attribute.Name, className, StringComparison.OrdinalIgnoreCase)) return type;
                if (string.Equals(type.FullName, className, StringComparison.OrdinalIgnoreCase)) return type;
                if (string.Equals(new Java.Lang.Class(type).Name, className, StringComparison.OrdinalIgnoreCase)) return type;
            }
            return null;
        }

        /// <summary>The app's activity that an intent names: its class, else the intent filters that match its action.</summary>
        internal static Type Resolve(Intent intent, bool throwIfNone)
        {
            if (intent.ComponentType != null) return intent.ComponentType;
            if (intent.Component != null)
            {
                Type named = FindComponentType(intent.Component.ClassName);
                if (named == null && throwIfNone) throw new ActivityNotFoundException("Unable to find explicit activity class {" + intent.Component.ClassName + "}; have you declared this activity in your AndroidManifest.xml?");
                return named;
            }
            if (intent.Action != null)
            {
                ICollection<string> categories = intent.Categories ?? new List<string>();
                foreach (Type type in ActivityTypes())
                {
                    foreach (IntentFilterAttribute filter in type.GetCustomAttributes(typeof(IntentFilterAttribute), false))
                    {
                        if (!filter.Actions.Contains(intent.Action)) continue;
                        string[] filterCategories = filter.Categories ?? new string[0];
                        if (!filterCategories.Contains(Intent.CategoryDefault) && !categories.Contains(Intent.CategoryLauncher)) continue;
                        if (!categories.All(c => filterCategories.Contains(c))) continue;
                        if (intent.Data != null)
                        {
                            string scheme = filter.DataScheme == null ? null : AppResources.ResolveString(filter.DataScheme);
                            if (scheme == null || !string.Equals(scheme, intent.Data.Scheme, StringComparison.OrdinalIgnoreCase)) continue;
                            if (filter.DataHost != null && !string.Equals(filter.DataHost, intent.Data.Host, StringComparison.OrdinalIgnoreCase)) continue;
                        }
                        else if (filter.DataScheme != null)
                        {
                            continue;
                        }
                        return type;
                    }
                }
            }
            if (throwIfNone && !IsExternal(intent)) throw new ActivityNotFoundException("No Activity found to handle " + intent);
            return null;
        }

        /// <summary>Platform actions that other apps of a device take (browser, mail, camera, file picker).</summary>
        private static bool IsExternal(Intent intent)
        {
            return intent.Action != null && intent.Action.StartsWith("android.", StringComparison.Ordinal);
        }

        internal static void Start(Context from, Intent intent, int requestCode, Android.Support.V4.App.Fragment fragment)
        {
            if (intent == null) throw new ArgumentNullException("intent");
            Type type = Resolve(intent, true);
            Activity caller = from as Activity;
            if (type == null)
            {
                // Another app of the device takes it; a caller that waits for a result is paused until that app
                // answers (AndroidHost.AnswerExternal) or the user backs out of it (Canceled).
                AndroidHost.RecordExternal(intent);
                if (caller != null && requestCode >= 0)
                {
                    AndroidHost.AwaitExternal(intent, caller, (code, data) => DeliverResult(caller, fragment, requestCode, code, data));
                }
                return;
            }
            var launched = new Intent(intent);
            launched.ComponentType = type;
            UiLoop.Post(() => Launch(type, launched, caller, requestCode, fragment));
        }

        internal static void StartAll(Context from, Intent[] intents)
        {
            if (intents == null || intents.Length == 0) return;
            var resolved = intents.Select(i => new KeyValuePair<Type, Intent>(Resolve(i, true), i)).ToList();
            UiLoop.Post(() =>
            {
                // The earlier intents become the back stack; they are created when the user gets back to them.
                for (int i = 0; i < resolved.Count - 1; i++)
                {
                    if (resolved[i].Key == null) continue;
                    var intent = new Intent(resolved[i].Value) { ComponentType = resolved[i].Key };
                    if (i == 0 && (intent.Flags & ActivityFlags.ClearTask) != 0) ClearTask();
                    lock (sStack) sStack.Add(new Record { Type = resolved[i].Key, Intent = intent });
                }
                var last = resolved[resolved.Count - 1];
                if (last.Key != null) Launch(last.Key, new Intent(last.Value) { ComponentType = last.Key }, from as Activity, -1, null);
            });
        }

        private static void ClearTask()
        {
            List<Record> old;
            lock (sStack)
            {
                old = sStack.ToList();
                sStack.Clear();
            }
            foreach (Record record in old) Destroy(record, true);
        }

        private static void Launch(Type type, Intent intent, Activity caller, int requestCode, Android.Support.V4.App.Fragment fragment)
        {
            ActivityFlags flags = intent.Flags;
            Record previous;
            lock (sStack) previous = sStack.LastOrDefault(r => r.Activity != null && !r.Activity.IsFinishing);
            var cleared = new List<Record>();

            if ((flags & ActivityFlags.ClearTask) != 0 && (flags & ActivityFlags.NewTask) != 0)
            {
                lock (sStack)
                {
                    cleared.AddRange(sStack);
                    sStack.Clear();
                }
            }
            else if ((flags & ActivityFlags.ClearTop) != 0)
            {
                lock (sStack)
                {
                    int index = sStack.FindLastIndex(r => r.Type == type);
                    if (index >= 0)
                    {
                        Record existing = sStack[index];
                        cleared.AddRange(sStack.Skip(index + 1));
                        sStack.RemoveRange(index + 1, sStack.Count - index - 1);
                        if ((flags & ActivityFlags.SingleTop) != 0 && existing.Activity != null)
                        {
                            BringBack(previous, existing, cleared, intent);
                            return;
                        }
                        cleared.Add(existing);
                        sStack.RemoveAt(index);
                    }
                }
            }
            else if ((flags & ActivityFlags.SingleTop) != 0 && previous != null && previous.Type == type)
            {
                previous.Activity.PerformPause();
                previous.Activity.Intent = intent;
                previous.Activity.PerformNewIntent(intent);
                previous.Activity.PerformResume();
                return;
            }

            if (previous != null && previous.Activity.LifecycleState == Activity.State.Resumed) previous.Activity.PerformPause();

            var record = new Record { Type = type, Intent = intent, NoHistory = (flags & ActivityFlags.NoHistory) != 0 };
            if (caller != null && requestCode >= 0)
            {
                lock (sStack) record.ResultTo = sStack.FirstOrDefault(r => r.Activity == caller);
                record.RequestCode = requestCode;
                record.ResultWho = fragment;
            }
            lock (sStack) sStack.Add(record);
            Create(record);

            if (previous != null && !cleared.Contains(previous) && !previous.Activity.IsFinishing)
            {
                Stop(previous);
                if (previous.NoHistory) Finish(previous.Activity);
            }
            foreach (Record old in cleared) Destroy(old, true);
        }

        private static void BringBack(Record previous, Record existing, List<Record> cleared, Intent intent)
        {
            if (previous != null && previous != existing && previous.Activity.LifecycleState == Activity.State.Resumed) previous.Activity.PerformPause();
            existing.Activity.Intent = intent;
            if (existing.Activity.LifecycleState == Activity.State.Stopped) existing.Activity.PerformRestart();
            existing.Activity.PerformNewIntent(intent);
            Resume(existing);
            foreach (Record old in cleared) Destroy(old, true);
        }

        private static void Create(Record record, Bundle savedInstanceState = null)
        {
            Activity activity = (Activity)Activator.CreateInstance(record.Type);
            record.Activity = activity;
            activity.Attach(AndroidHost.Application, record.Intent);
            activity.PerformCreate(savedInstanceState);
            if (activity.IsFinishing)
            {
                // Finished in OnCreate: it never shows.
                return;
            }
            activity.PerformStart();
            if (savedInstanceState != null) activity.PerformRestoreInstanceState(savedInstanceState);
            activity.PerformPostCreate(savedInstanceState);
            Resume(record);
        }

        /// <summary>The device was turned: the top activity takes the new orientation.</summary>
        internal static void ApplyDeviceOrientation()
        {
            Record top;
            lock (sStack) top = sStack.LastOrDefault(r => r.Activity != null && !r.Activity.IsFinishing);
            if (top != null && top.Activity.LifecycleState == Activity.State.Resumed && !TakeConfiguration(top)) Relaunch(top);
        }

        /// <summary>
        /// Gives an activity the orientation of the moment; false when that changed it and its [Activity]
        /// does not declare ConfigurationChanges for orientation (it must be created anew).
        /// </summary>
        private static bool TakeConfiguration(Record record)
        {
            record.Activity.ApplyOrientation();
            Android.Content.Res.Configuration configuration = Android.Content.Res.Resources.App.Configuration;
            if (configuration.Orientation == record.Orientation) return true;
            var attribute = (ActivityAttribute)Attribute.GetCustomAttribute(record.Type, typeof(ActivityAttribute), false);
            if (attribute == null || (attribute.ConfigurationChanges & Android.Content.PM.ConfigChanges.Orientation) == 0) return false;
            record.Orientation = configuration.Orientation;
            record.Activity.OnConfigurationChanged(new Android.Content.Res.Configuration(configuration));
            return true;
        }

        /// <summary>Destroys an activity for a configuration change and creates a new one from its intent and saved state.</summary>
        private static void Relaunch(Record record)
        {
            record.Activity.IsChangingConfigurations = true;
            Stop(record);
            Destroy(record, false);
            Create(record, record.SavedState);
        }

        private static void Resume(Record record)
        {
            Activity activity = record.Activity;
            foreach (Action<Activity> result in record.PendingResults.ToList()) result(activity);
            record.PendingResults.Clear();
            if (activity.IsFinishing) return;
            activity.PerformResume();
            record.Orientation = Android.Content.Res.Resources.App.Configuration.Orientation;
        }

        private static void Stop(Record record)
        {
            Activity activity = record.Activity;
            if (activity == null || activity.LifecycleState == Activity.State.Stopped || activity.LifecycleState == Activity.State.Destroyed) return;
            if (activity.LifecycleState == Activity.State.Resumed) activity.PerformPause();
            activity.PerformStop();
            record.SavedState = new Bundle();
            activity.PerformSaveInstanceState(record.SavedState);
        }

        private static void Destroy(Record record, bool finishing)
        {
            Activity activity = record.Activity;
            if (activity == null || activity.LifecycleState == Activity.State.Destroyed) return;
            activity.IsFinishing = finishing;
            if (activity.LifecycleState == Activity.State.Resumed) activity.PerformPause();
            if (activity.LifecycleState != Activity.State.Stopped && activity.LifecycleState != Activity.State.Created) activity.PerformStop();
            activity.PerformDestroy();
        }

        internal static void Finish(Activity activity)
        {
            if (activity.IsFinishing) return;
            activity.IsFinishing = true;
            UiLoop.Post(() => CompleteFinish(activity));
        }

        internal static void FinishAll()
        {
            foreach (Activity activity in All.Reverse()) Finish(activity);
        }

        private static void CompleteFinish(Activity activity)
        {
            Record record, next;
            bool wasTop;
            lock (sStack)
            {
                record = sStack.FirstOrDefault(r => r.Activity == activity);
                if (record == null) return;
                wasTop = sStack.LastOrDefault(r => r.Activity == null || !r.Activity.IsFinishing || r == record) == record;
                sStack.Remove(record);
                next = sStack.LastOrDefault(r => r.Activity == null || !r.Activity.IsFinishing);
            }
            if (activity.LifecycleState == Activity.State.Resumed) activity.PerformPause();
            if (record.ResultTo != null && record.RequestCode >= 0)
            {
                Result code = activity.ResultCode;
                Intent data = activity.ResultData;
                Android.Support.V4.App.Fragment who = record.ResultWho;
                int requestCode = record.RequestCode;
                record.ResultTo.PendingResults.Add(a => DeliverResult(a, who, requestCode, code, data));
            }
            if (wasTop && next != null)
            {
                if (next.Activity == null)
                {
                    Create(next);
                }
                else if (next.Activity.LifecycleState != Activity.State.Resumed)
                {
                    if (!TakeConfiguration(next))
                    {
                        Relaunch(next);
                    }
                    else
                    {
                        if (next.Activity.LifecycleState == Activity.State.Stopped) next.Activity.PerformRestart();
                        Resume(next);
                    }
                }
            }
            else if (record.ResultTo != null && record.ResultTo.Activity != null && record.ResultTo.Activity.LifecycleState == Activity.State.Resumed)
            {
                foreach (Action<Activity> result in record.ResultTo.PendingResults.ToList()) result(record.ResultTo.Activity);
                record.ResultTo.PendingResults.Clear();
            }
            Destroy(record, true);
        }

        private static void DeliverResult(Activity activity, Android.Support.V4.App.Fragment fragment, int requestCode, Result resultCode, Intent data)
        {
            var support = activity as Android.Support.V4.App.FragmentActivity;
            if (fragment != null && support != null)
            {
                // The caller's activity was created anew meanwhile: its restored fragment takes the result.
                if (fragment.mHost == null) fragment = support.SupportFragmentManager.FindByIndex(fragment.mIndex) ?? fragment;
                support.DispatchFragmentResult(fragment, requestCode, resultCode, data);
                return;
            }
            activity.DispatchActivityResult(requestCode, resultCode, data);
        }
    }
}
