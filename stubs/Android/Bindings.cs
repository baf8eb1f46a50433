// Stand-in for the Android bindings the UI uses (Play services, Firebase, App Center, the sliding-up panel, OxyPlot.Xamarin.Android): only the members this app calls.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using OxyPlot;

namespace Android.Gms.Common
{
    public sealed class ConnectionResult : Java.Lang.Object
    {
        public const int Success = 0;
        public const int ServiceMissing = 1;
        public const int ServiceVersionUpdateRequired = 2;
        public const int ServiceDisabled = 3;
    }

    /// <summary>This device has Google Play services: Firebase tokens and messages come through the stand-ins below.</summary>
    public class GoogleApiAvailability : Java.Lang.Object
    {
        private static readonly GoogleApiAvailability sInstance = new GoogleApiAvailability();

        public static GoogleApiAvailability Instance { get { return sInstance; } }

        /// <summary>
        /// Always returns Success, whatever the device has; Play services' own check reports a
        /// missing, outdated or disabled install.
        /// </summary>
        public int IsGooglePlayServicesAvailable(Context context)
        {
            return ConnectionResult.Success;
        }

        /// <summary>
        /// Always false here, so no error is offered for the user to resolve; Play services answers
        /// true for codes such as ServiceMissing, ServiceVersionUpdateRequired and ServiceDisabled.
        /// </summary>
        public bool IsUserResolvableError(int errorCode)
        {
            return false;
        }
    }
}

namespace Firebase.Iid
{
    /// <summary>
    /// The instance id of the app on this device. Asked for a token while it has none, it returns null
    /// and issues one in the background, then tells the app's instance-id service (the one filtering
    /// com.google.firebase.INSTANCE_ID_EVENT) through OnTokenRefresh, as Play services do.
    /// </summary>
    public sealed class FirebaseInstanceId : Java.Lang.Object
    {
        internal const string InstanceIdEvent = "com.google.firebase.INSTANCE_ID_EVENT";

        private static readonly FirebaseInstanceId sInstance = new FirebaseInstanceId();

        private string mToken;
        private bool mIssuing;

        public static FirebaseInstanceId Instance { get { return sInstance; } }

        public string Token
        {
            get
            {
                lock (this)
                {
                    if (mToken != null || mIssuing) return mToken;
                    mIssuing = true;
                }
                Issue();
                return null;
            }
        }

        /// <summary>Issues a new token on a worker thread and tells the app's instance-id service.</summary>
        internal System.Threading.Tasks.Task Issue()
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                lock (this)
                {
                    // The token is made on the device: 24 random bytes, base64 with '+' and '/'
                    // swapped for '-' and '_'. Firebase takes its tokens from its servers instead.
                    mToken = Convert.ToBase64String(System.Security.Cryptography.RandomNumberGenerator.GetBytes(24)).Replace('+', '-').Replace('/', '_');
                    mIssuing = false;
                }
                var service = (FirebaseInstanceIdService)Firebase.AppServices.Find(typeof(FirebaseInstanceIdService), InstanceIdEvent);
                if (service != null) service.OnTokenRefresh();
            });
        }

        /// <summary>Drops the token; the next ask issues a new one.</summary>
        public void DeleteInstanceId()
        {
            // Only forgets the local token, with no network call. Firebase's own call blocks while
            // it deletes the id on its servers.
            lock (this) mToken = null;
        }
    }

    /// <summary>Told of a new token by the platform.</summary>
    public abstract class FirebaseInstanceIdService : Service
    {
        public virtual void OnTokenRefresh()
        {
        }
    }
}

namespace Firebase
{
    /// <summary>The app's services that Play services start by intent action.</summary>
    internal static class AppServices
    {
        internal static Service Find(Type baseType, string action)
        {
            foreach (System.Reflection.Assembly assembly in AppResources.AppAssemblies())
            {
                Type[] types;
                try { types = assembly.GetTypes(); }
                catch (System.Reflection.ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                Type type = types.FirstOrDefault(t => baseType.IsAssignableFrom(t) && !t.IsAbstract
                    && t.GetCustomAttributes(typeof(IntentFilterAttribute), false).Cast<IntentFilterAttribute>().Any(f => f.Actions.Contains(action)));
                if (type != null) return ServiceHost.Get(type);
            }
            return null;
        }
    }
}

namespace Firebase.Messaging
{
    /// <summary>Receives push messages.</summary>
    public abstract class FirebaseMessagingService : Service
    {
        public virtual void OnMessageReceived(RemoteMessage message)
        {
        }
    }

    /// <summary>
    /// What the messaging servers do for this device, for the host: a data message is handed to the
    /// app's messaging service (the one filtering com.google.firebase.MESSAGING_EVENT) on a worker thread.
    /// </summary>
    public static class PushChannel
    {
        public static void Deliver(IDictionary<string, string> data)
        {
            var service = (FirebaseMessagingService)Firebase.AppServices.Find(typeof(FirebaseMessagingService), "com.google.firebase.MESSAGING_EVENT");
            if (service == null) throw new InvalidOperationException("the app has no messaging service");
            System.Threading.Tasks.Task.Run(() => service.OnMessageReceived(new RemoteMessage(data))).Wait();
        }

        /// <summary>The servers rotate this app's token (as they may at any time): a new one goes to the app's instance-id service.</summary>
        public static void RefreshToken()
        {
            Firebase.Iid.FirebaseInstanceId.Instance.Issue().Wait();
        }
    }

    public sealed class RemoteMessage : Java.Lang.Object
    {
        public RemoteMessage(IDictionary<string, string> data)
        {
            Data = data ?? new Dictionary<string, string>();
        }

        public IDictionary<string, string> Data { get; private set; }
    }
}

namespace Microsoft.AppCenter
{
    public enum LogLevel
    {
        Verbose = 2,
        Debug = 3,
        Info = 4,
        Warn = 5,
        Error = 6,
        Assert = 7,
        None = 99,
    }

    /// <summary>Analytics and crash reporting are not rebuilt: starting them records nothing.</summary>
    public static class AppCenter
    {
        public static LogLevel LogLevel { get; set; }

        public static bool Configured { get; private set; }

        public static void Start(string appSecret, params Type[] services)
        {
            Configured = true;
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
    }
}

namespace Com.Sothree.Slidinguppanel
{
    /// <summary>A layout whose second child is a panel that slides up (expanded) or down (collapsed); a tap toggles it.</summary>
    public class SlidingUpPanelLayout : ViewGroup
    {
        private PanelState mState = PanelState.Collapsed;

        public SlidingUpPanelLayout(Context context) : base(context) { }

        public SlidingUpPanelLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public SlidingUpPanelLayout(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }

        public PanelState GetPanelState() { return mState; }

        /// <summary>
        /// The state is set at once, with no slide animation. Only Collapsed and Expanded raise an
        /// event; Anchored and Hidden change the state silently.
        /// </summary>
        public void SetPanelState(PanelState state)
        {
            if (state == null || state == PanelState.Dragging) throw new Java.Lang.IllegalArgumentException("Panel state cannot be null or DRAGGING.");
            if (state == mState) return;
            mState = state;
            View panel = GetChildAt(1);
            if (state == PanelState.Collapsed)
            {
                EventHandler<PanelCollapsedEventArgs> handler = PanelCollapsed;
                if (handler != null) handler(this, new PanelCollapsedEventArgs(panel));
            }
            else if (state == PanelState.Expanded)
            {
                EventHandler<PanelExpandedEventArgs> handler = PanelExpanded;
                if (handler != null) handler(this, new PanelExpandedEventArgs(panel));
            }
        }

        /// <summary>
        /// Any finger-up anywhere on the layout toggles between expanded and collapsed; dragging
        /// never moves the panel.
        /// </summary>
        public override bool OnTouchEvent(MotionEvent e)
        {
            if (!Enabled) return false;
            if (e.Action == MotionEventActions.Up)
            {
                SetPanelState(mState == PanelState.Expanded ? PanelState.Collapsed : PanelState.Expanded);
            }
            return true;
        }

        public event EventHandler<PanelCollapsedEventArgs> PanelCollapsed;

        public event EventHandler<PanelExpandedEventArgs> PanelExpanded;

        public sealed class PanelState : Java.Lang.Object
        {
            private readonly string mName;
            private PanelState(string name) { mName = name; }
            public static readonly PanelState Expanded = new PanelState("EXPANDED");
            public static readonly PanelState Collapsed = new PanelState("COLLAPSED");
            public static readonly PanelState Anchored = new PanelState("ANCHORED");
            public static readonly PanelState Hidden = new PanelState("HIDDEN");
            public static readonly PanelState Dragging = new PanelState("DRAGGING");
            public override string ToString() { return mName; }
        }

        public class PanelCollapsedEventArgs : EventArgs
        {
            public PanelCollapsedEventArgs(View panel) { Panel = panel; }
            public View Panel { get; private set; }
        }

        public class PanelExpandedEventArgs : EventArgs
        {
            public PanelExpandedEventArgs(View panel) { Panel = panel; }
            public View Panel { get; private set; }
        }
    }
}

namespace OxyPlot.Xamarin.Android
{
    public static class ExtensionMethods
    {
        public static global::Android.Graphics.Color ToColor(this OxyColor color)
        {
            return new global::Android.Graphics.Color(color.R, color.G, color.B, color.A);
        }
    }

    /// <summary>A chart view: holds its model and controller and updates the model; nothing is drawn.</summary>
    public class PlotView : View, IPlotView
    {
        private PlotModel mModel;
        private IPlotController mDefaultController;

        public PlotView(Context context) : base(context) { }

        public PlotView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public PlotView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }

        public PlotModel Model
        {
            get { return mModel; }
            set
            {
                if (mModel == value) return;
                if (mModel != null) ((IPlotModel)mModel).AttachPlotView(null);
                mModel = value;
                if (value != null) ((IPlotModel)value).AttachPlotView(this);
                InvalidatePlot(true);
            }
        }

        public IPlotController Controller { get; set; }

        public PlotModel ActualModel { get { return mModel; } }

        Model IView.ActualModel { get { return mModel; } }

        public IPlotController ActualController
        {
            get
            {
                if (Controller != null) return Controller;
                if (mDefaultController == null) mDefaultController = new PlotController();
                return mDefaultController;
            }
        }

        IController IView.ActualController { get { return ActualController; } }

        public OxyRect ClientArea { get { return new OxyRect(0, 0, Width, Height); } }

        /// <summary>Raised when the tracker is shown for a hit.</summary>
        public event EventHandler<TrackerHitResult> OnShowTracker;

        /// <summary>Raised when the tracker is hidden.</summary>
        public event Action OnHideTracker;

        /// <summary>Raised when the axes are zoomed (true) or reset (false).</summary>
        public event Action<bool> OnZoomed;

        public void InvalidatePlot(bool updateData = true)
        {
            if (mModel != null) ((IPlotModel)mModel).Update(updateData);
            Invalidate();
        }

        public void ShowTracker(TrackerHitResult trackerHitResult)
        {
            EventHandler<TrackerHitResult> handler = OnShowTracker;
            if (handler != null) handler(this, trackerHitResult);
        }

        public void HideTracker()
        {
            Action handler = OnHideTracker;
            if (handler != null) handler();
        }

        /// <summary>
        /// Shows nothing in this stub.
        /// </summary>
        public void ShowZoomRectangle(OxyRect rectangle) { }

        /// <summary>
        /// In this stub, hiding the zoom rectangle raises OnZoomed with whether any zoomable axis
        /// is off its set range. The host learns of the end of a zoom gesture this way, not from
        /// drawing.
        /// </summary>
        public void HideZoomRectangle()
        {
            Action<bool> handler = OnZoomed;
            if (handler != null && mModel != null) handler(IsZoomed());
        }

        private bool IsZoomed()
        {
            foreach (global::OxyPlot.Axes.Axis axis in mModel.Axes)
            {
                if (axis.IsZoomEnabled && (axis.ActualMinimum != axis.Minimum && !double.IsNaN(axis.Minimum) || axis.ActualMaximum != axis.Maximum && !double.IsNaN(axis.Maximum))) return true;
            }
            return false;
        }

        public void ResetZoom()
        {
            if (mModel == null) return;
            mModel.ResetAllAxes();
            InvalidatePlot(false);
            Action<bool> handler = OnZoomed;
            if (handler != null) handler(false);
        }

        public void SetCursorType(CursorType cursorType) { }

        public void SetClipboardText(string text) { }

        /// <summary>What the chart holds, for the host: each series' title and number of points.</summary>
        internal string Describe()
        {
            if (mModel == null) return "no chart";
            return "chart " + string.Join("|", mModel.Series.Select(s =>
            {
                var points = s as global::OxyPlot.Series.DataPointSeries;
                int count = points == null ? 0 : points.ItemsSource != null ? points.ItemsSource.Cast<object>().Count() : points.Points.Count;
                return s.Title + " " + count + " points";
            }));
        }
    }

    /// <summary>A render context over a canvas: measures text, draws nothing.</summary>
    public class CanvasRenderContext : RenderContextBase
    {
        private readonly double mScale;
        private readonly double mFontScale;

        public CanvasRenderContext(double scale, double fontScale)
        {
            mScale = scale;
            mFontScale = fontScale;
        }

        /// <summary>
        /// The canvas is ignored; every draw call below does nothing, unlike the OxyPlot context,
        /// which paints onto the canvas.
        /// </summary>
        public void SetTarget(Canvas canvas) { }

        public override void DrawLine(IList<ScreenPoint> points, OxyColor stroke, double thickness, double[] dashArray, LineJoin lineJoin, bool aliased) { }

        public override void DrawPolygon(IList<ScreenPoint> points, OxyColor fill, OxyColor stroke, double thickness, double[] dashArray, LineJoin lineJoin, bool aliased) { }

        public override void DrawText(ScreenPoint p, string text, OxyColor fill, string fontFamily, double fontSize, double fontWeight, double rotate, HorizontalAlignment halign, VerticalAlignment valign, OxySize? maxSize) { }

        public override OxySize MeasureText(string text, string fontFamily, double fontSize, double fontWeight)
        {
            if (string.IsNullOrEmpty(text)) return OxySize.Empty;
            string[] lines = text.Split('\n');
            int longest = 0;
            foreach (string line in lines) longest = Math.Max(longest, line.Length);
            // Text is estimated, not measured: each character of the longest line is 0.55 font
            // sizes wide, and each line is 1.2 font sizes high, both times the font scale (the
            // divide and multiply by mScale cancel). For "ab\ncde" at font size 10 and font scale
            // 1, the width is 3 × 10 × 0.55 = 16.5 and the height is 2 × 12 = 24.
            return new OxySize(longest * fontSize * 0.55 * mFontScale / mScale * mScale, lines.Length * fontSize * 1.2 * mFontScale);
        }
    }
}
