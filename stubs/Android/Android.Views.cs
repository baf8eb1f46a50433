// Stand-in for the Android host API (Mono.Android, Android.Views): only the members this app calls; views keep state, nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    public enum LayerType
    {
        None = 0,
        Software = 1,
        Hardware = 2,
    }

    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0,
        CenterHorizontal = 1,
        Left = 3,
        Right = 5,
        CenterVertical = 16,
        Center = 17,
        Top = 48,
        Bottom = 80,
        FillVertical = 112,
        Fill = 119,
        Start = 8388611,
        End = 8388613,
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3,
        Outside = 4,
        PointerDown = 5,
        PointerUp = 6,
        Mask = 255,
    }

    [Flags]
    public enum MetaKeyStates
    {
        None = 0,
    }

    public enum Keycode
    {
        Unknown = 0,
        Home = 3,
        Back = 4,
        Enter = 66,
        Del = 67,
        Menu = 82,
        Search = 84,
    }

    public enum KeyEventActions
    {
        Down = 0,
        Up = 1,
    }

    public enum MeasureSpecMode
    {
        Unspecified = 0,
        Exactly = 1073741824,
        AtMost = -2147483648,
    }

    [Flags]
    public enum SoftInput
    {
        StateUnspecified = 0,
        StateUnchanged = 1,
        StateHidden = 2,
        StateAlwaysHidden = 3,
        StateVisible = 4,
        StateAlwaysVisible = 5,
        AdjustUnspecified = 0,
        AdjustResize = 16,
        AdjustPan = 32,
        AdjustNothing = 48,
    }

    [Flags]
    public enum WindowManagerFlags
    {
        KeepScreenOn = 128,
        Fullscreen = 1024,
        Secure = 8192,
        TranslucentStatus = 67108864,
        DrawsSystemBarBackgrounds = -2147483648,
    }

    [Flags]
    public enum DescendantFocusability
    {
        BeforeDescendants = 131072,
        AfterDescendants = 262144,
        BlockDescendants = 393216,
    }

    public interface IViewParent : IJavaObject
    {
        IViewParent Parent { get; }
        void RequestLayout();
    }

    public interface IViewManager : IJavaObject
    {
    }

    public abstract class InputEvent : Java.Lang.Object
    {
    }

    public sealed class MotionEvent : InputEvent
    {
        private MotionEvent()
        {
        }

        /// <summary>
        /// The meta state is dropped in this stub, whereas Android keeps it on the event.
        /// </summary>
        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, MetaKeyStates metaState)
        {
            return new MotionEvent { DownTime = downTime, EventTime = eventTime, Action = action, mX = x, mY = y };
        }

        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState)
        {
            return Obtain(downTime, eventTime, action, x, y, (MetaKeyStates)metaState);
        }

        /// <summary>
        /// Only the times, the action and one position are copied here; Android's copy carries
        /// every pointer and the event's other fields.
        /// </summary>
        public static MotionEvent Obtain(MotionEvent other)
        {
            return new MotionEvent { DownTime = other.DownTime, EventTime = other.EventTime, Action = other.Action, mX = other.mX, mY = other.mY };
        }

        private float mX;
        private float mY;

        public MotionEventActions Action { get; set; }
        public MotionEventActions ActionMasked { get { return Action & MotionEventActions.Mask; } }
        /// <summary>
        /// Only one pointer exists in this stub. ActionIndex and GetPointerId always give 0,
        /// PointerCount is always 1, and the indexed GetX and GetY ignore their argument. On
        /// Android these report each pointer that is down.
        /// </summary>
        public int ActionIndex { get { return 0; } }
        public long DownTime { get; private set; }
        public long EventTime { get; private set; }
        public int PointerCount { get { return 1; } }
        public float RawX { get { return mX; } }
        public float RawY { get { return mY; } }

        public float GetX() { return mX; }
        public float GetY() { return mY; }
        public float GetX(int pointerIndex) { return mX; }
        public float GetY(int pointerIndex) { return mY; }
        public int GetPointerId(int pointerIndex) { return 0; }
        public int FindPointerIndex(int pointerId) { return pointerId == 0 ? 0 : -1; }
        public void SetLocation(float x, float y) { mX = x; mY = y; }
        /// <summary>
        /// Recycle does nothing in this stub. On Android the event goes back to a pool and must not
        /// be used after this call.
        /// </summary>
        public void Recycle() { }
    }

    public class KeyEvent : InputEvent
    {
        public KeyEvent(KeyEventActions action, Keycode code)
        {
            Action = action;
            KeyCode = code;
        }

        public KeyEventActions Action { get; private set; }
        public Keycode KeyCode { get; private set; }
        /// <summary>
        /// RepeatCount is always 0 and IsCanceled is always false here, whereas Android reports
        /// real key repeats and cancellation.
        /// </summary>
        public int RepeatCount { get { return 0; } }
        public bool IsTracking { get; internal set; }
        public bool IsCanceled { get { return false; } }
        public void StartTracking() { IsTracking = true; }
    }

    /// <summary>A view: keeps its state and raises its events when the host acts on it.</summary>
    public class View : Java.Lang.Object
    {
        private Context mContext;
        private ViewStates mVisibility = ViewStates.Visible;
        private bool mEnabled = true;
        private ViewGroup.LayoutParams mLayoutParams;
        private IOnClickListener mClickListener;
        private EventHandler mClick;
        private EventHandler<LongClickEventArgs> mLongClick;
        private EventHandler<TouchEventArgs> mTouch;
        private bool mFocused;
        private View mRootFocus;
        private int mMinimumWidth;
        private int mMinimumHeight;
        private int mMeasuredWidth;
        private int mMeasuredHeight;
        private bool mAttached;
        private ViewPropertyAnimator mAnimator;
        internal IViewParent mParent;

        public View(Context context)
        {
            mContext = context;
            Alpha = 1f;
            Focusable = false;
        }

        public View(Context context, IAttributeSet attrs) : this(context, attrs, 0, 0)
        {
        }

        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public View(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context)
        {
            XmlAttributeSet xml = attrs as XmlAttributeSet;
            if (xml != null) ApplyViewAttributes(xml);
        }

        protected View(IntPtr javaReference, JniHandleOwnership transfer)
        {
            Alpha = 1f;
        }

        private void ApplyViewAttributes(XmlAttributeSet a)
        {
            string value;
            if ((value = a.Get("android:id")) != null) Id = AppResources.ResolveResourceId(value);
            if ((value = a.Get("android:tag")) != null) Tag = AppResources.ResolveString(value);
            if ((value = a.Get("android:visibility")) != null)
            {
                switch (value)
                {
                    case "gone": mVisibility = ViewStates.Gone; break;
                    case "invisible": mVisibility = ViewStates.Invisible; break;
                    default: mVisibility = ViewStates.Visible; break;
                }
            }
            bool flag;
            if (AppResources.TryParseBool(a.Get("android:enabled"), out flag)) mEnabled = flag;
            if (AppResources.TryParseBool(a.Get("android:clickable"), out flag)) Clickable = flag;
            if (AppResources.TryParseBool(a.Get("android:longClickable"), out flag)) LongClickable = flag;
            if (AppResources.TryParseBool(a.Get("android:focusable"), out flag)) Focusable = flag;
            if (AppResources.TryParseBool(a.Get("android:focusableInTouchMode"), out flag)) FocusableInTouchMode = flag;
            if (AppResources.TryParseBool(a.Get("android:selected"), out flag)) Selected = flag;
            if ((value = a.Get("android:contentDescription")) != null) ContentDescription = AppResources.ResolveString(value);
            float alpha;
            if (a.Get("android:alpha") != null && float.TryParse(a.Get("android:alpha"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out alpha)) Alpha = alpha;
            if ((value = a.Get("android:background")) != null)
            {
                int color;
                if (AppResources.TryParseColor(value, out color)) Background = new ColorDrawable(new Color(color));
                else
                {
                    int id = AppResources.ResolveResourceId(value);
                    if (id != 0) Background = Drawable.FromResource(id);
                }
            }
            float pixels;
            if (AppResources.TryParseDimension(a.Get("android:padding"), out pixels)) PaddingLeft = PaddingTop = PaddingRight = PaddingBottom = (int)pixels;
            if (AppResources.TryParseDimension(a.Get("android:paddingLeft"), out pixels)) PaddingLeft = (int)pixels;
            if (AppResources.TryParseDimension(a.Get("android:paddingTop"), out pixels)) PaddingTop = (int)pixels;
            if (AppResources.TryParseDimension(a.Get("android:paddingRight"), out pixels)) PaddingRight = (int)pixels;
            if (AppResources.TryParseDimension(a.Get("android:paddingBottom"), out pixels)) PaddingBottom = (int)pixels;
            if (AppResources.TryParseDimension(a.Get("android:minWidth"), out pixels)) mMinimumWidth = (int)pixels;
            if (AppResources.TryParseDimension(a.Get("android:minHeight"), out pixels)) mMinimumHeight = (int)pixels;
        }

        // ------------------------------------------------------------ state

        public Context Context { get { return mContext; } }

        public Resources Resources { get { return mContext != null ? mContext.Resources : Resources.App; } }

        private int mId;

        public int Id
        {
            get { return mId; }
            set { mId = AppResources.Canonical(value); }
        }

        public Java.Lang.Object Tag { get; set; }

        private readonly Dictionary<int, Java.Lang.Object> mKeyedTags = new Dictionary<int, Java.Lang.Object>();

        public Java.Lang.Object GetTag(int key)
        {
            Java.Lang.Object value;
            return mKeyedTags.TryGetValue(key, out value) ? value : null;
        }

        public void SetTag(int key, Java.Lang.Object tag)
        {
            mKeyedTags[key] = tag;
        }

        public virtual ViewStates Visibility
        {
            get { return mVisibility; }
            set { mVisibility = value; }
        }

        public virtual bool Enabled
        {
            get { return mEnabled; }
            set
            {
                if (mEnabled == value) return;
                mEnabled = value;
                RefreshDrawableState();
            }
        }

        public bool Clickable { get; set; }

        public bool LongClickable { get; set; }

        public bool Focusable { get; set; }

        public bool FocusableInTouchMode { get; set; }

        public bool IsFocused { get { return mFocused; } }

        public bool HasFocus { get { return mFocused || (this is ViewGroup && ((ViewGroup)this).FindFocusedDescendant() != null); } }

        public bool Selected { get; set; }

        public bool Pressed { get; set; }

        public bool Activated { get; set; }

        public string ContentDescription { get; set; }

        public float Alpha { get; set; }

        public float TranslationX { get; set; }

        public float TranslationY { get; set; }

        public float Rotation { get; set; }

        public float ScaleX { get; set; }

        public float ScaleY { get; set; }

        public float Elevation { get; set; }

        public int ScrollX { get; set; }

        public int ScrollY { get; set; }

        public Drawable Background { get; set; }

        internal int BackgroundResource { get; private set; }

        internal LayerType Layer { get; private set; }

        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }
        public int PaddingStart { get { return PaddingLeft; } }
        public int PaddingEnd { get { return PaddingRight; } }

        public int MinimumWidth { get { return mMinimumWidth; } }
        public int MinimumHeight { get { return mMinimumHeight; } }

        public ViewGroup.LayoutParams LayoutParameters
        {
            get { return mLayoutParams; }
            set { mLayoutParams = value; }
        }

        public IViewParent Parent { get { return mParent; } }

        public View RootView
        {
            get
            {
                View view = this;
                while (view.mParent is View) view = (View)view.mParent;
                return view;
            }
        }

        public bool IsShown
        {
            get
            {
                View view = this;
                while (view != null)
                {
                    if (view.Visibility != ViewStates.Visible) return false;
                    view = view.mParent as View;
                }
                return mAttached;
            }
        }

        public bool IsAttachedToWindow { get { return mAttached; } }

        public IBinder WindowToken { get { return mAttached ? WindowTokenBinder.Instance : null; } }

        private sealed class WindowTokenBinder : Binder
        {
            internal static readonly WindowTokenBinder Instance = new WindowTokenBinder();
        }

        /// <summary>
        /// A new Handler is built on each call while attached. Android returns the one handler that
        /// belongs to the view's window attachment.
        /// </summary>
        public Handler Handler { get { return mAttached ? new Handler() : null; } }

        // Sizes: no layout pass runs; a size is what the layout parameters ask for (match_parent
        // takes the parent's size, the window takes the screen's), or what the view measured.
        public int Width { get { return SizeOf(true); } }
        public int Height { get { return SizeOf(false); } }
        /// <summary>
        /// Left and Top are always 0 here, and Right and Bottom equal the size. On Android they
        /// give the view's position within its parent, as set by the last layout.
        /// </summary>
        public int Left { get { return 0; } }
        public int Top { get { return 0; } }
        public int Right { get { return Width; } }
        public int Bottom { get { return Height; } }
        /// <summary>
        /// An unmeasured view falls back to its computed Width or Height here. Android returns 0
        /// until the view has been measured.
        /// </summary>
        public int MeasuredWidth { get { return mMeasuredWidth != 0 ? mMeasuredWidth : Width; } }
        public int MeasuredHeight { get { return mMeasuredHeight != 0 ? mMeasuredHeight : Height; } }

        private int SizeOf(bool width)
        {
            int asked = mLayoutParams == null ? ViewGroup.LayoutParams.MatchParent : (width ? mLayoutParams.Width : mLayoutParams.Height);
            if (asked >= 0) return asked;
            int measured = width ? mMeasuredWidth : mMeasuredHeight;
            if (asked == ViewGroup.LayoutParams.WrapContent) return Math.Max(measured, width ? mMinimumWidth : mMinimumHeight);
            View parent = mParent as View;
            if (parent != null)
            {
                int size = width ? parent.Width - parent.PaddingLeft - parent.PaddingRight : parent.Height - parent.PaddingTop - parent.PaddingBottom;
                return Math.Max(0, size);
            }
            if (mAttached || mParent != null)
            {
                DisplayMetrics metrics = DisplayMetrics.Device;
                return width ? metrics.WidthPixels : metrics.HeightPixels;
            }
            return measured;
        }

        // ------------------------------------------------------------ lookups

        public View FindViewById(int id)
        {
            if (id == 0 || id == -1) return null;
            return FindViewTraversal(AppResources.Canonical(id));
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)FindViewById(id);
        }

        internal virtual View FindViewTraversal(int id)
        {
            return Id == id ? this : null;
        }

        public View FindViewWithTag(Java.Lang.Object tag)
        {
            return FindViewWithTagTraversal(tag);
        }

        internal virtual View FindViewWithTagTraversal(Java.Lang.Object tag)
        {
            return tag != null && Tag != null && Tag.Equals(tag) ? this : null;
        }

        // ------------------------------------------------------------ appearance (kept, not drawn)

        public void SetBackgroundColor(Color color)
        {
            Background = new ColorDrawable(color);
            BackgroundResource = 0;
        }

        public void SetBackgroundResource(int resid)
        {
            BackgroundResource = resid;
            Background = resid == 0 ? null : Drawable.FromResource(resid);
        }

        public void SetBackgroundDrawable(Drawable background)
        {
            Background = background;
        }

        public void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left;
            PaddingTop = top;
            PaddingRight = right;
            PaddingBottom = bottom;
        }

        public void SetMinimumWidth(int minWidth) { mMinimumWidth = minWidth; }

        public void SetMinimumHeight(int minHeight) { mMinimumHeight = minHeight; }

        public void SetLayerType(LayerType layerType, Paint paint) { Layer = layerType; }

        public void SetWillNotDraw(bool willNotDraw) { }

        public void Invalidate() { }

        public void PostInvalidate() { }

        public virtual void RequestLayout() { }

        public void BringToFront()
        {
            ViewGroup parent = mParent as ViewGroup;
            if (parent != null) parent.MoveToFront(this);
        }

        public void RefreshDrawableState()
        {
            DrawableStateChanged();
        }

        protected virtual void DrawableStateChanged()
        {
        }

        /// <summary>The platform's state attributes that hold for this view (enabled, pressed, selected, focused).</summary>
        public int[] GetDrawableState()
        {
            var states = new List<int>();
            if (Enabled) states.Add(16842910);
            if (mFocused) states.Add(16842908);
            if (Selected) states.Add(16842913);
            if (Pressed) states.Add(16842919);
            return states.ToArray();
        }

        public ViewPropertyAnimator Animate()
        {
            if (mAnimator == null) mAnimator = new ViewPropertyAnimator(this);
            return mAnimator;
        }

        public Android.Views.Animations.Animation Animation { get; private set; }

        public void StartAnimation(Android.Views.Animations.Animation animation)
        {
            // The animation is only stored and is never played or ended. On Android it runs, and
            // its listener is told when it starts and ends.
            Animation = animation;
        }

        public void ClearAnimation()
        {
            Animation = null;
        }

        public void GetLocationOnScreen(int[] location)
        {
            // The location is always 0,0 in this stub, unlike Android, which gives the view's real
            // place on the screen or in the window.
            if (location != null && location.Length >= 2)
            {
                location[0] = 0;
                location[1] = 0;
            }
        }

        public void GetLocationInWindow(int[] location)
        {
            GetLocationOnScreen(location);
        }

        public bool GetGlobalVisibleRect(Rect r)
        {
            // The rect always covers the whole view and is not clipped by parents or the screen,
            // unlike Android.
            r.Set(0, 0, Width, Height);
            return IsShown;
        }

        public void GetHitRect(Rect outRect)
        {
            outRect.Set(0, 0, Width, Height);
        }

        // ------------------------------------------------------------ drawing and layout hooks (never called: nothing is drawn)

        protected virtual void OnDraw(Canvas canvas) { }
        public virtual void Draw(Canvas canvas) { OnDraw(canvas); }
        protected virtual void DispatchDraw(Canvas canvas) { }
        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) { }
        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom) { }
        protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh) { }
        protected virtual void OnScrollChanged(int l, int t, int oldl, int oldt) { }

        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight)
        {
            mMeasuredWidth = measuredWidth;
            mMeasuredHeight = measuredHeight;
        }

        /// <summary>
        /// Android throws IllegalStateException when OnMeasure does not call SetMeasuredDimension.
        /// This stub does not throw. It fills only a size that is still zero from an Exactly spec,
        /// so a size kept from an earlier call is not replaced by a later exact spec.
        /// </summary>
        public void Measure(int widthMeasureSpec, int heightMeasureSpec)
        {
            OnMeasure(widthMeasureSpec, heightMeasureSpec);
            if (mMeasuredWidth == 0 && MeasureSpec.GetMode(widthMeasureSpec) == MeasureSpecMode.Exactly) mMeasuredWidth = MeasureSpec.GetSize(widthMeasureSpec);
            if (mMeasuredHeight == 0 && MeasureSpec.GetMode(heightMeasureSpec) == MeasureSpecMode.Exactly) mMeasuredHeight = MeasureSpec.GetSize(heightMeasureSpec);
        }

        public void Layout(int l, int t, int r, int b)
        {
            // The changed flag is always true here, and no bounds are stored. Android compares the
            // new bounds with the old ones and keeps them for Left, Top, Width and Height.
            OnLayout(true, l, t, r, b);
        }

        public virtual void ScrollTo(int x, int y)
        {
            if (ScrollX == x && ScrollY == y) return;
            int oldX = ScrollX, oldY = ScrollY;
            ScrollX = x;
            ScrollY = y;
            OnScrollChanged(x, y, oldX, oldY);
        }

        public void ScrollBy(int x, int y)
        {
            ScrollTo(ScrollX + x, ScrollY + y);
        }

        protected virtual void OnFinishInflate() { }

        internal void PerformFinishInflate() { OnFinishInflate(); }

        protected virtual void OnAttachedToWindow() { }

        protected virtual void OnDetachedFromWindow() { }

        protected virtual IParcelable OnSaveInstanceState() { return null; }

        protected virtual void OnRestoreInstanceState(IParcelable state) { }

        internal IParcelable PerformSaveInstanceState() { return OnSaveInstanceState(); }

        internal void PerformRestoreInstanceState(IParcelable state) { OnRestoreInstanceState(state); }

        internal virtual void DispatchAttachedToWindow()
        {
            if (mAttached) return;
            mAttached = true;
            OnAttachedToWindow();
        }

        internal virtual void DispatchDetachedFromWindow()
        {
            if (!mAttached) return;
            if (mFocused) ClearFocus();
            OnDetachedFromWindow();
            mAttached = false;
        }

        // ------------------------------------------------------------ posting

        public bool Post(Action action)
        {
            // This stub always returns true, whereas Android returns false when the action cannot
            // be queued.
            UiLoop.Post(action);
            return true;
        }

        public bool Post(Java.Lang.IRunnable action)
        {
            UiLoop.Post(action.Run);
            return true;
        }

        public bool PostDelayed(Action action, long delayMillis)
        {
            UiLoop.Post(action, delayMillis);
            return true;
        }

        public bool RemoveCallbacks(Action action)
        {
            UiLoop.Remove(action);
            return true;
        }

        // ------------------------------------------------------------ focus

        public bool RequestFocus()
        {
            // Any ViewGroup here may take focus itself, even when it is not focusable, and
            // DescendantFocusability is ignored. On Android a group that is not focusable hands
            // the request on to its children.
            if (!Focusable && !FocusableInTouchMode && !(this is ViewGroup)) return false;
            if (Visibility != ViewStates.Visible || !Enabled) return false;
            View root = RootView;
            if (root.mRootFocus == this && mFocused) return true;
            View old = root.mRootFocus;
            root.mRootFocus = this;
            if (old != null && old != this) old.SetFocused(false);
            SetFocused(true);
            return true;
        }

        public void ClearFocus()
        {
            View root = RootView;
            if (root.mRootFocus == this) root.mRootFocus = null;
            SetFocused(false);
        }

        public View FindFocus()
        {
            View focused = RootView.mRootFocus;
            if (focused == null) return null;
            for (View v = focused; v != null; v = v.mParent as View)
            {
                if (v == this) return focused;
            }
            return null;
        }

        private void SetFocused(bool focused)
        {
            if (mFocused == focused) return;
            mFocused = focused;
            // The direction is always Down and the previous rect is always null here. Android
            // passes the direction the focus moved in, and the previously focused area when it has
            // one.
            OnFocusChanged(focused, FocusSearchDirection.Down, null);
            EventHandler<FocusChangeEventArgs> handler = FocusChange;
            if (handler != null) handler(this, new FocusChangeEventArgs(focused));
        }

        protected virtual void OnFocusChanged(bool gainFocus, FocusSearchDirection direction, Rect previouslyFocusedRect) { }

        // ------------------------------------------------------------ listeners and events

        public void SetOnClickListener(IOnClickListener l)
        {
            mClickListener = l;
            mClick = null;
            if (l != null) Clickable = true;
        }

        public event EventHandler Click
        {
            add { mClickListener = null; mClick += value; Clickable = true; }
            remove { mClick -= value; }
        }

        public event EventHandler<LongClickEventArgs> LongClick
        {
            add { mLongClick += value; LongClickable = true; }
            remove { mLongClick -= value; }
        }

        public event EventHandler<TouchEventArgs> Touch
        {
            add { mTouch += value; }
            remove { mTouch -= value; }
        }

        public event EventHandler<FocusChangeEventArgs> FocusChange;

        internal bool HasClickHandler { get { return mClickListener != null || mClick != null; } }

        internal bool HasLongClickHandler { get { return mLongClick != null; } }

        internal bool HasTouchHandler { get { return mTouch != null; } }

        /// <summary>Runs the click listener; true when there was one.</summary>
        public virtual bool PerformClick()
        {
            if (mClickListener != null)
            {
                mClickListener.OnClick(this);
                return true;
            }
            EventHandler handler = mClick;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
                return true;
            }
            return false;
        }

        public bool CallOnClick()
        {
            return PerformClick();
        }

        public virtual bool PerformLongClick()
        {
            EventHandler<LongClickEventArgs> handler = mLongClick;
            if (handler != null)
            {
                var args = new LongClickEventArgs(true);
                handler(this, args);
                return args.Handled;
            }
            return false;
        }

        /// <summary>Touch listener first, then the view's own touch handling.</summary>
        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            if (Enabled)
            {
                EventHandler<TouchEventArgs> handler = mTouch;
                if (handler != null)
                {
                    var args = new TouchEventArgs(true, e);
                    handler(this, args);
                    if (args.Handled) return true;
                }
            }
            return OnTouchEvent(e);
        }

        /// <summary>A clickable view is pressed on down and clicked on up.</summary>
        public virtual bool OnTouchEvent(MotionEvent e)
        {
            // Android also times a long press, drops the press when the pointer leaves the view,
            // and posts the click. Here Move is ignored and a long click is never fired from
            // touch. Each Up clicks at once, even without an earlier Down.
            bool clickable = Clickable || LongClickable;
            if (!Enabled) return clickable;
            if (!clickable) return false;
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    Pressed = true;
                    break;
                case MotionEventActions.Up:
                    Pressed = false;
                    PerformClick();
                    break;
                case MotionEventActions.Cancel:
                    Pressed = false;
                    break;
            }
            return true;
        }

        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e) { return false; }

        public virtual bool OnKeyUp(Keycode keyCode, KeyEvent e) { return false; }

        // ------------------------------------------------------------ inflating

        public static View Inflate(Context context, int resource, ViewGroup root)
        {
            return LayoutInflater.From(context).Inflate(resource, root, root != null);
        }

        public override string ToString()
        {
            string name = Id != 0 ? AppResources.GetName(Id) : null;
            return GetType().Name + (name != null ? "#" + name : string.Empty);
        }

        // ------------------------------------------------------------ nested types

        public interface IOnClickListener : IJavaObject
        {
            void OnClick(View v);
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; }
            public bool HasFocus { get; private set; }
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e)
            {
                Handled = handled;
                Event = e;
            }

            public bool Handled { get; set; }
            public MotionEvent Event { get; private set; }
        }

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled) { Handled = handled; }
            public bool Handled { get; set; }
        }

        public class MeasureSpec : Java.Lang.Object
        {
            private const int ModeMask = 0x3 << 30;

            public static int MakeMeasureSpec(int size, MeasureSpecMode mode)
            {
                return (size & ~ModeMask) | ((int)mode & ModeMask);
            }

            public static int GetSize(int measureSpec) { return measureSpec & ~ModeMask; }

            public static MeasureSpecMode GetMode(int measureSpec) { return (MeasureSpecMode)(measureSpec & ModeMask); }
        }
    }

    public enum FocusSearchDirection
    {
        Backward = 1,
        Forward = 2,
        Left = 17,
        Up = 33,
        Right = 66,
        Down = 130,
    }

    /// <summary>A view holding other views.</summary>
    public class ViewGroup : View, IViewParent, IViewManager
    {
        private readonly List<View> mChildren = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        IViewParent IViewParent.Parent { get { return Parent; } }

        public int ChildCount { get { return mChildren.Count; } }

        public DescendantFocusability DescendantFocusability { get; set; }

        public View GetChildAt(int index)
        {
            return index >= 0 && index < mChildren.Count ? mChildren[index] : null;
        }

        public int IndexOfChild(View child)
        {
            return mChildren.IndexOf(child);
        }

        internal IReadOnlyList<View> Children { get { return mChildren; } }

        public event EventHandler<ChildViewAddedEventArgs> ChildViewAdded;

        public event EventHandler<ChildViewRemovedEventArgs> ChildViewRemoved;

        public void AddView(View child) { AddView(child, -1); }

        public void AddView(View child, int index)
        {
            ViewGroup.LayoutParams lp = child.LayoutParameters;
            if (lp == null || !CheckLayoutParams(lp)) lp = lp == null ? GenerateDefaultLayoutParams() : GenerateLayoutParams(lp);
            AddView(child, index, lp);
        }

        public void AddView(View child, int width, int height)
        {
            ViewGroup.LayoutParams lp = GenerateDefaultLayoutParams();
            lp.Width = width;
            lp.Height = height;
            AddView(child, -1, lp);
        }

        public virtual void AddView(View child, ViewGroup.LayoutParams @params) { AddView(child, -1, @params); }

        public virtual void AddView(View child, int index, ViewGroup.LayoutParams @params)
        {
            if (child == null) throw new Java.Lang.IllegalArgumentException("Cannot add a null child view to a ViewGroup");
            if (child.mParent != null) throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            if (@params != null && !CheckLayoutParams(@params)) @params = GenerateLayoutParams(@params);
            child.LayoutParameters = @params;
            // An index past the end appends the child here, where Android throws
            // IndexOutOfBoundsException.
            if (index < 0 || index > mChildren.Count) mChildren.Add(child); else mChildren.Insert(index, child);
            child.mParent = this;
            if (IsAttachedToWindow) child.DispatchAttachedToWindow();
            OnViewAdded(child);
            EventHandler<ChildViewAddedEventArgs> handler = ChildViewAdded;
            if (handler != null) handler(this, new ChildViewAddedEventArgs(this, child));
        }

        public virtual void RemoveView(View view)
        {
            int index = mChildren.IndexOf(view);
            if (index >= 0) RemoveViewAt(index);
        }

        public virtual void RemoveViewAt(int index)
        {
            View child = mChildren[index];
            mChildren.RemoveAt(index);
            if (child.IsAttachedToWindow) child.DispatchDetachedFromWindow();
            child.mParent = null;
            OnViewRemoved(child);
            EventHandler<ChildViewRemovedEventArgs> handler = ChildViewRemoved;
            if (handler != null) handler(this, new ChildViewRemovedEventArgs(this, child));
        }

        public virtual void RemoveAllViews()
        {
            while (mChildren.Count > 0) RemoveViewAt(mChildren.Count - 1);
        }

        public void RemoveAllViewsInLayout()
        {
            RemoveAllViews();
        }

        internal void MoveToFront(View child)
        {
            if (mChildren.Remove(child)) mChildren.Add(child);
        }

        public virtual void OnViewAdded(View child) { }

        public virtual void OnViewRemoved(View child) { }

        public virtual bool OnInterceptTouchEvent(MotionEvent ev) { return false; }

        public virtual void RequestDisallowInterceptTouchEvent(bool disallowIntercept) { }

        protected virtual bool CheckLayoutParams(ViewGroup.LayoutParams p) { return p != null; }

        protected virtual ViewGroup.LayoutParams GenerateDefaultLayoutParams()
        {
            return new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
        }

        public virtual ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs)
        {
            return new LayoutParams(Context, attrs);
        }

        protected virtual ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p)
        {
            return p;
        }

        internal override View FindViewTraversal(int id)
        {
            if (Id == id) return this;
            foreach (View child in mChildren.ToList())
            {
                View found = child.FindViewTraversal(id);
                if (found != null) return found;
            }
            return null;
        }

        internal override View FindViewWithTagTraversal(Java.Lang.Object tag)
        {
            View self = base.FindViewWithTagTraversal(tag);
            if (self != null) return self;
            foreach (View child in mChildren.ToList())
            {
                View found = child.FindViewWithTagTraversal(tag);
                if (found != null) return found;
            }
            return null;
        }

        internal View FindFocusedDescendant()
        {
            foreach (View child in mChildren)
            {
                if (child.IsFocused) return child;
                ViewGroup group = child as ViewGroup;
                View found = group == null ? null : group.FindFocusedDescendant();
                if (found != null) return found;
            }
            return null;
        }

        internal override void DispatchAttachedToWindow()
        {
            base.DispatchAttachedToWindow();
            foreach (View child in mChildren.ToList()) child.DispatchAttachedToWindow();
        }

        internal override void DispatchDetachedFromWindow()
        {
            foreach (View child in mChildren.ToList()) child.DispatchDetachedFromWindow();
            base.DispatchDetachedFromWindow();
        }

        public class ChildViewAddedEventArgs : EventArgs
        {
            public ChildViewAddedEventArgs(View parent, View child)
            {
                Parent = parent;
                Child = child;
            }

            public View Parent { get; private set; }
            public View Child { get; private set; }
        }

        public class ChildViewRemovedEventArgs : EventArgs
        {
            public ChildViewRemovedEventArgs(View parent, View child)
            {
                Parent = parent;
                Child = child;
            }

            public View Parent { get; private set; }
            public View Child { get; private set; }
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int FillParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public LayoutParams(LayoutParams source)
            {
                Width = source.Width;
                Height = source.Height;
            }

            public LayoutParams(Context c, IAttributeSet attrs)
            {
                Width = WrapContent;
                Height = WrapContent;
                XmlAttributeSet xml = attrs as XmlAttributeSet;
                if (xml == null) return;
                Width = ParseSize(xml.Get("android:layout_width"), WrapContent);
                Height = ParseSize(xml.Get("android:layout_height"), WrapContent);
            }

            internal static int ParseSize(string value, int defaultValue)
            {
                if (value == null) return defaultValue;
                if (value == "match_parent" || value == "fill_parent") return MatchParent;
                if (value == "wrap_content") return WrapContent;
                float pixels;
                return AppResources.TryParseDimension(value, out pixels) ? (int)(pixels + 0.5f) : defaultValue;
            }

            public int Width { get; set; }
            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height)
            {
            }

            public MarginLayoutParams(LayoutParams source) : base(source)
            {
                MarginLayoutParams margins = source as MarginLayoutParams;
                if (margins != null) SetMargins(margins.LeftMargin, margins.TopMargin, margins.RightMargin, margins.BottomMargin);
            }

            public MarginLayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
                XmlAttributeSet xml = attrs as XmlAttributeSet;
                if (xml == null) return;
                float pixels;
                if (AppResources.TryParseDimension(xml.Get("android:layout_margin"), out pixels)) LeftMargin = TopMargin = RightMargin = BottomMargin = (int)pixels;
                if (AppResources.TryParseDimension(xml.Get("android:layout_marginLeft"), out pixels)) LeftMargin = (int)pixels;
                if (AppResources.TryParseDimension(xml.Get("android:layout_marginStart"), out pixels)) LeftMargin = (int)pixels;
                if (AppResources.TryParseDimension(xml.Get("android:layout_marginTop"), out pixels)) TopMargin = (int)pixels;
                if (AppResources.TryParseDimension(xml.Get("android:layout_marginRight"), out pixels)) RightMargin = (int)pixels;
                if (AppResources.TryParseDimension(xml.Get("android:layout_marginEnd"), out pixels)) RightMargin = (int)pixels;
                if (AppResources.TryParseDimension(xml.Get("android:layout_marginBottom"), out pixels)) BottomMargin = (int)pixels;
            }

            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }
            public int MarginStart { get { return LeftMargin; } set { LeftMargin = value; } }
            public int MarginEnd { get { return RightMargin; } set { RightMargin = value; } }

            public void SetMargins(int left, int top, int right, int bottom)
            {
                LeftMargin = left;
                TopMargin = top;
                RightMargin = right;
                BottomMargin = bottom;
            }
        }
    }

    /// <summary>Animations end at once: their final values are set when they are started.</summary>
    public class ViewPropertyAnimator : Java.Lang.Object
    {
        private readonly View mView;

        internal ViewPropertyAnimator(View view)
        {
            mView = view;
        }

        public ViewPropertyAnimator Alpha(float value) { mView.Alpha = value; return this; }
        public ViewPropertyAnimator TranslationX(float value) { mView.TranslationX = value; return this; }
        public ViewPropertyAnimator TranslationY(float value) { mView.TranslationY = value; return this; }
        public ViewPropertyAnimator Rotation(float value) { mView.Rotation = value; return this; }
        public ViewPropertyAnimator ScaleX(float value) { mView.ScaleX = value; return this; }
        public ViewPropertyAnimator ScaleY(float value) { mView.ScaleY = value; return this; }
        /// <summary>
        /// SetDuration and SetStartDelay are ignored in this stub. Each setter above applies its
        /// final value at once, and Start and Cancel do nothing, so even a cancelled animation
        /// leaves its end values. Android animates over the duration instead.
        /// </summary>
        public ViewPropertyAnimator SetDuration(long duration) { return this; }
        public ViewPropertyAnimator SetStartDelay(long delay) { return this; }
        /// <summary>
        /// The end action is posted at once here, rather than run after the animation ends as on
        /// Android.
        /// </summary>
        public ViewPropertyAnimator WithEndAction(Action action) { if (action != null) UiLoop.Post(action); return this; }
        public void Start() { }
        public void Cancel() { }
    }

    public class ViewConfiguration : Java.Lang.Object
    {
        private ViewConfiguration()
        {
        }

        public static ViewConfiguration Get(Context context) { return new ViewConfiguration(); }

        public int ScaledTouchSlop { get { return (int)(8 * DisplayMetrics.DeviceDensity); } }

        public int ScaledMinimumFlingVelocity { get { return (int)(50 * DisplayMetrics.DeviceDensity); } }

        public int ScaledMaximumFlingVelocity { get { return (int)(8000 * DisplayMetrics.DeviceDensity); } }

        public static int LongPressTimeout { get { return 500; } }
    }

    public class Display : Java.Lang.Object
    {
        internal static readonly Display Default = new Display();

        private Display()
        {
        }

        public void GetMetrics(DisplayMetrics outMetrics)
        {
            outMetrics.CopyFrom(DisplayMetrics.Device);
        }

        public void GetRealMetrics(DisplayMetrics outMetrics)
        {
            // The real metrics here equal the ordinary ones. On Android they can be larger,
            // because they include the system decoration area that GetMetrics may leave out.
            GetMetrics(outMetrics);
        }

        public void GetSize(Point outSize)
        {
            DisplayMetrics metrics = DisplayMetrics.Device;
            outSize.X = metrics.WidthPixels;
            outSize.Y = metrics.HeightPixels;
        }

        public int Width { get { return DisplayMetrics.Device.WidthPixels; } }

        public int Height { get { return DisplayMetrics.Device.HeightPixels; } }
    }

    public interface IWindowManager : IViewManager
    {
        Display DefaultDisplay { get; }
    }

    internal sealed class WindowManagerImpl : Java.Lang.Object, IWindowManager
    {
        internal static readonly WindowManagerImpl Instance = new WindowManagerImpl();

        public Display DefaultDisplay { get { return Display.Default; } }
    }

    /// <summary>The window of an activity or dialog: the decor view, whose "content" frame holds the content view.</summary>
    public class Window : Java.Lang.Object
    {
        private readonly DecorFrame mDecor;

        internal Window(Context context)
        {
            Context = context;
            mDecor = new DecorFrame(context);
            ContentParent = new Android.Widget.FrameLayout(context);
            ContentParent.Id = Android.Resource.Id.Content;
            ContentParent.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            mDecor.AddView(ContentParent);
        }

        internal Context Context { get; private set; }

        internal Android.Widget.FrameLayout ContentParent { get; private set; }

        public View DecorView { get { return mDecor; } }

        public View CurrentFocus { get { return mDecor.FindFocus(); } }

        public WindowManagerFlags Flags { get; private set; }

        public SoftInput SoftInputMode { get; private set; }

        internal Color StatusBarColor { get; private set; }

        public void AddFlags(WindowManagerFlags flags) { Flags |= flags; }

        public void ClearFlags(WindowManagerFlags flags) { Flags &= ~flags; }

        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) { Flags = (Flags & ~mask) | (flags & mask); }

        public void SetSoftInputMode(SoftInput mode) { SoftInputMode = mode; }

        public void SetStatusBarColor(Color color) { StatusBarColor = color; }

        public void SetBackgroundDrawable(Drawable drawable) { mDecor.Background = drawable; }

        public void SetBackgroundDrawableResource(int resId) { mDecor.SetBackgroundResource(resId); }

        /// <summary>
        /// SetLayout and SetGravity are ignored here. The window keeps the size its decor view asks
        /// for, which is match_parent on both axes.
        /// </summary>
        public void SetLayout(int width, int height) { }

        public void SetGravity(GravityFlags gravity) { }

        public View FindViewById(int id) { return mDecor.FindViewById(id); }

        internal void SetContentView(View view, ViewGroup.LayoutParams lp)
        {
            ContentParent.RemoveAllViews();
            if (view == null) return;
            if (lp != null) ContentParent.AddView(view, lp); else ContentParent.AddView(view);
        }

        internal void Attach() { mDecor.DispatchAttachedToWindow(); }

        internal void Detach() { mDecor.DispatchDetachedFromWindow(); }

        internal sealed class DecorFrame : Android.Widget.FrameLayout
        {
            public DecorFrame(Context context) : base(context)
            {
                LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            }
        }
    }
}
