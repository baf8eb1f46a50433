// Stand-in for the Android host API (Mono.Android, Android.Widget: layouts, images, pickers): only the members this app calls.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1,
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected FrameLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() { return new LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent); }
        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) { return new LayoutParams(Context, attrs); }
        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) { return p is LayoutParams; }
        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) { return new LayoutParams(p); }

        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, GravityFlags gravity) : base(width, height) { Gravity = gravity; }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
                XmlAttributeSet xml = attrs as XmlAttributeSet;
                string gravity = xml == null ? null : xml.Get("android:layout_gravity");
                if (gravity != null) Gravity = TextView.ParseGravity(gravity);
            }

            /// <summary>
            /// 0 when unset here, where Android's FrameLayout.LayoutParams starts at -1
            /// (unspecified); the copy constructor here also drops the source's gravity, which
            /// Android keeps.
            /// </summary>
            public GravityFlags Gravity { get; set; }
        }
    }

    public class LinearLayout : ViewGroup
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;

        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, IAttributeSet attrs) : this(context, attrs, 0, 0) { }
        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0) { }

        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            XmlAttributeSet xml = attrs as XmlAttributeSet;
            if (xml != null && xml.Get("android:orientation") == "vertical") Orientation = Orientation.Vertical;
            if (xml != null && xml.Get("android:gravity") != null) SetGravity(TextView.ParseGravity(xml.Get("android:gravity")));
        }

        protected LinearLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Orientation Orientation { get; set; }

        /// <summary>
        /// 0 by default and not read from XML here; Android starts it at -1, so the children's
        /// weights are summed.
        /// </summary>
        public float WeightSum { get; set; }

        internal GravityFlags Gravity { get; private set; }

        /// <summary>
        /// Stored as given here; Android adds START when no horizontal part is set and TOP when no
        /// vertical part is, then lays the children out by it.
        /// </summary>
        public void SetGravity(GravityFlags gravity) { Gravity = gravity; }

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams()
        {
            return Orientation == Orientation.Vertical ? new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent) : new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
        }

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) { return new LayoutParams(Context, attrs); }
        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) { return p is LayoutParams; }
        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) { return new LayoutParams(p); }

        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, float weight) : base(width, height) { Weight = weight; }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source)
            {
                var linear = source as LayoutParams;
                if (linear != null)
                {
                    Weight = linear.Weight;
                    Gravity = linear.Gravity;
                }
            }

            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
                XmlAttributeSet xml = attrs as XmlAttributeSet;
                if (xml == null) return;
                float weight;
                if (xml.Get("android:layout_weight") != null && float.TryParse(xml.Get("android:layout_weight"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out weight)) Weight = weight;
                if (xml.Get("android:layout_gravity") != null) Gravity = TextView.ParseGravity(xml.Get("android:layout_gravity"));
            }

            public float Weight { get; set; }

            /// <summary>
            /// 0 when unset here; Android's LinearLayout.LayoutParams starts at -1.
            /// </summary>
            public GravityFlags Gravity { get; set; }
        }
    }

    public enum LayoutRules
    {
        LeftOf = 0,
        RightOf = 1,
        Above = 2,
        Below = 3,
        AlignBaseline = 4,
        AlignLeft = 5,
        AlignTop = 6,
        AlignRight = 7,
        AlignBottom = 8,
        AlignParentLeft = 9,
        AlignParentTop = 10,
        AlignParentRight = 11,
        AlignParentBottom = 12,
        CenterInParent = 13,
        CenterHorizontal = 14,
        CenterVertical = 15,
        StartOf = 16,
        EndOf = 17,
        AlignStart = 18,
        AlignEnd = 19,
        AlignParentStart = 20,
        AlignParentEnd = 21,
    }

    public class RelativeLayout : ViewGroup
    {
        public const int True = -1;

        public RelativeLayout(Context context) : base(context) { }
        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected RelativeLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>
        /// Ignored here; Android's RelativeLayout positions its children by this gravity.
        /// </summary>
        public void SetGravity(GravityFlags gravity) { }

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() { return new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent); }
        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) { return new LayoutParams(Context, attrs); }
        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) { return p is LayoutParams; }
        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) { return new LayoutParams(p); }

        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            private readonly int[] mRules = new int[22];

            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source)
            {
                var relative = source as LayoutParams;
                if (relative != null) Array.Copy(relative.mRules, mRules, mRules.Length);
            }

            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
                XmlAttributeSet xml = attrs as XmlAttributeSet;
                if (xml == null) return;
                foreach (LayoutRules rule in Enum.GetValues(typeof(LayoutRules)))
                {
                    // Names come from the rule names, so layout_leftOf, layout_rightOf,
                    // layout_startOf and layout_endOf are looked up; Android's layout_toLeftOf,
                    // layout_toRightOf, layout_toStartOf and layout_toEndOf are not read here.
                    string name = "android:layout_" + XmlRuleName(rule);
                    string value = xml.Get(name);
                    if (value == null) continue;
                    bool flag;
                    if (AppResources.TryParseBool(value, out flag)) mRules[(int)rule] = flag ? True : 0;
                    else mRules[(int)rule] = AppResources.ResolveResourceId(value);
                }
            }

            private static string XmlRuleName(LayoutRules rule)
            {
                string name = rule.ToString();
                return char.ToLowerInvariant(name[0]) + name.Substring(1);
            }

            public void AddRule(LayoutRules verb) { mRules[(int)verb] = True; }
            public void AddRule(LayoutRules verb, int subject) { mRules[(int)verb] = subject; }
            public void RemoveRule(LayoutRules verb) { mRules[(int)verb] = 0; }
            /// <summary>
            /// A copy is returned here, so writing to it changes nothing; Android returns the
            /// params' own array.
            /// </summary>
            public int[] GetRules() { return (int[])mRules.Clone(); }
        }
    }

    public class AbsoluteLayout : ViewGroup
    {
        public AbsoluteLayout(Context context) : base(context) { }
        public AbsoluteLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }
        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected ScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public void SmoothScrollTo(int x, int y) { ScrollTo(x, y); }
        /// <summary>
        /// The direction is ignored here, always scrolling to the top-left at once; Android scrolls
        /// toward the end the direction points to.
        /// </summary>
        public bool FullScroll(FocusSearchDirection direction) { ScrollTo(0, 0); return true; }
    }

    public class HorizontalScrollView : FrameLayout
    {
        public HorizontalScrollView(Context context) : base(context) { }
        public HorizontalScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public HorizontalScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected HorizontalScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public void SmoothScrollTo(int x, int y) { ScrollTo(x, y); }
        public void SmoothScrollBy(int dx, int dy) { ScrollBy(dx, dy); }
        /// <summary>
        /// Here too the direction is ignored and the view jumps to 0,0; Android scrolls to the left
        /// or right end.
        /// </summary>
        public bool FullScroll(FocusSearchDirection direction) { ScrollTo(0, 0); return true; }
    }

    public class ViewAnimator : FrameLayout
    {
        private int mDisplayed;

        public ViewAnimator(Context context) : base(context) { }
        public ViewAnimator(Context context, IAttributeSet attrs) : base(context, attrs) { }

        /// <summary>Only the displayed child is visible.</summary>
        public int DisplayedChild
        {
            get { return mDisplayed; }
            set
            {
                if (ChildCount == 0) return;
                // Here values wrap by remainder: with 3 children, 5 shows child 2 and -5 child 1;
                // Android shows child 0 and child 2, sending anything past the count to 0 and any
                // negative to the last.
                mDisplayed = ((value % ChildCount) + ChildCount) % ChildCount;
                for (int i = 0; i < ChildCount; i++) GetChildAt(i).Visibility = i == mDisplayed ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        public View CurrentView { get { return GetChildAt(mDisplayed); } }

        public void ShowNext() { DisplayedChild = mDisplayed + 1; }
        public void ShowPrevious() { DisplayedChild = mDisplayed - 1; }
        /// <summary>
        /// Both animation setters ignore their arguments here; Android loads the animation and
        /// plays it on each switch.
        /// </summary>
        public void SetInAnimation(Context context, int resourceID) { }
        public void SetOutAnimation(Context context, int resourceID) { }

        public override void OnViewAdded(View child)
        {
            base.OnViewAdded(child);
            child.Visibility = ChildCount == 1 ? ViewStates.Visible : ViewStates.Gone;
        }
    }

    public class ViewSwitcher : ViewAnimator
    {
        /// <summary>
        /// Any number of children may be added here; Android's ViewSwitcher throws
        /// IllegalStateException on a third.
        /// </summary>
        public ViewSwitcher(Context context) : base(context) { }
        public ViewSwitcher(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public View NextView { get { return GetChildAt(DisplayedChild == 0 ? 1 : 0); } }
    }

    /// <summary>An image: its resource id, bitmap or drawable and tint are kept.</summary>
    public class ImageView : View
    {
        private Drawable mDrawable;

        public ImageView(Context context) : base(context) { ImageAlpha = 255; }
        public ImageView(Context context, IAttributeSet attrs) : this(context, attrs, 0, 0) { }
        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0) { }

        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            ImageAlpha = 255;
            XmlAttributeSet xml = attrs as XmlAttributeSet;
            string src = xml == null ? null : (xml.Get("android:src") ?? xml.Get("srcCompat"));
            if (src != null)
            {
                int id = AppResources.ResolveResourceId(src);
                if (id != 0) SetImageResource(id);
            }
        }

        protected ImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { ImageAlpha = 255; }

        public Drawable Drawable { get { return mDrawable; } }

        public int ImageAlpha { get; set; }

        internal int ImageResource { get; private set; }

        public ColorFilter ColorFilter { get; private set; }

        /// <summary>
        /// Null until set here; Android's ImageView starts with FitCenter.
        /// </summary>
        internal ScaleType Scale { get; private set; }

        public void SetImageResource(int resId)
        {
            ImageResource = resId;
            mDrawable = resId == 0 ? null : Drawable.FromResource(resId);
        }

        public void SetImageBitmap(Bitmap bm)
        {
            ImageResource = 0;
            mDrawable = bm == null ? null : new BitmapDrawable(bm);
        }

        public void SetImageDrawable(Drawable drawable)
        {
            ImageResource = drawable == null ? 0 : drawable.ResourceId;
            mDrawable = drawable;
        }

        public void SetColorFilter(Color color) { ColorFilter = new PorterDuffColorFilter(color, PorterDuff.Mode.SrcAtop); }

        public void SetColorFilter(Color color, PorterDuff.Mode mode) { ColorFilter = new PorterDuffColorFilter(color, mode); }

        public void SetColorFilter(ColorFilter cf) { ColorFilter = cf; }

        public void ClearColorFilter() { ColorFilter = null; }

        public void SetScaleType(ScaleType scaleType) { Scale = scaleType; }

        /// <summary>
        /// Ignored here; Android lets the view resize to keep the drawable's aspect ratio.
        /// </summary>
        public void SetAdjustViewBounds(bool adjustViewBounds) { }

        public sealed class ScaleType : Java.Lang.Object
        {
            private readonly string mName;
            private ScaleType(string name) { mName = name; }
            public static readonly ScaleType Center = new ScaleType("CENTER");
            public static readonly ScaleType CenterCrop = new ScaleType("CENTER_CROP");
            public static readonly ScaleType CenterInside = new ScaleType("CENTER_INSIDE");
            public static readonly ScaleType FitCenter = new ScaleType("FIT_CENTER");
            public static readonly ScaleType FitXy = new ScaleType("FIT_XY");
            public static readonly ScaleType Matrix = new ScaleType("MATRIX");
            public override string ToString() { return mName; }
        }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { Clickable = true; Focusable = true; }
        public ImageButton(Context context, IAttributeSet attrs) : this(context, attrs, 0, 0) { }
        public ImageButton(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0) { }
        public ImageButton(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { Clickable = true; Focusable = true; }
        protected ImageButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class ProgressBar : View
    {
        private int mProgress;

        public ProgressBar(Context context) : base(context) { Max = 100; }
        public ProgressBar(Context context, IAttributeSet attrs) : this(context, attrs, 0, 0) { }
        public ProgressBar(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0) { }
        public ProgressBar(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Max = 100;
            IndeterminateDrawable = new ColorDrawable();
            XmlAttributeSet xml = attrs as XmlAttributeSet;
            bool flag;
            if (xml != null && AppResources.TryParseBool(xml.Get("android:indeterminate"), out flag)) Indeterminate = flag;
        }
        protected ProgressBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { Max = 100; }

        public bool Indeterminate { get; set; }
        public Drawable IndeterminateDrawable { get; set; }
        public Drawable ProgressDrawable { get; set; }
        /// <summary>
        /// Lowering Max here leaves a larger Progress as it is; Android's setMax cuts Progress down
        /// to it and turns a negative maximum into 0.
        /// </summary>
        public int Max { get; set; }
        /// <summary>
        /// Stored even while Indeterminate here; Android ignores setProgress in indeterminate mode.
        /// </summary>
        public int Progress { get { return mProgress; } set { mProgress = Math.Max(0, Math.Min(Max, value)); } }
        public void SetProgress(int progress, bool animate) { Progress = progress; }
    }

    /// <summary>Picks a number; its input field shows the value; the host's pick raises ValueChanged as a user's would.</summary>
    public class NumberPicker : LinearLayout
    {
        private int mValue;
        private int mMinValue;
        private int mMaxValue;
        private IFormatter mFormatter;
        private IOnValueChangeListener mListener;
        private string[] mDisplayed;
        private readonly EditText mInput;

        public NumberPicker(Context context) : this(context, null) { }

        public NumberPicker(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Orientation = Orientation.Vertical;
            mInput = new EditText(context);
            mInput.Id = AppResources.GetId("id", "numberpicker_input");
            AddView(mInput);
            UpdateInputText();
        }

        public int MinValue
        {
            get { return mMinValue; }
            set
            {
                // A negative minimum is accepted here, while Android throws
                // IllegalArgumentException.
                mMinValue = value;
                if (mMaxValue < value) mMaxValue = value;
                if (mValue < value) mValue = value;
                UpdateInputText();
            }
        }

        public int MaxValue
        {
            get { return mMaxValue; }
            set
            {
                mMaxValue = value;
                if (mMinValue > value) mMinValue = value;
                if (mValue > value) mValue = value;
                UpdateInputText();
            }
        }

        public int Value
        {
            get { return mValue; }
            set
            {
                // Always clamped here, so WrapSelectorWheel has no effect; Android wraps a value
                // past either end to the other while the wheel wraps.
                mValue = Math.Max(mMinValue, Math.Min(mMaxValue, value));
                UpdateInputText();
            }
        }

        public bool WrapSelectorWheel { get; set; }

        public string[] GetDisplayedValues() { return mDisplayed; }

        public void SetDisplayedValues(string[] displayedValues) { mDisplayed = displayedValues; UpdateInputText(); }

        public void SetFormatter(IFormatter formatter) { mFormatter = formatter; UpdateInputText(); }

        public void SetOnValueChangedListener(IOnValueChangeListener listener) { mListener = listener; }

        /// <summary>The text shown for a value.</summary>
        internal string Display(int value)
        {
            if (mDisplayed != null && value - mMinValue >= 0 && value - mMinValue < mDisplayed.Length) return mDisplayed[value - mMinValue];
            return mFormatter != null ? mFormatter.Format(value) : value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        // As on the platform, the field's text is replaced only when it differs (its watchers are told).
        private void UpdateInputText()
        {
            if (mInput == null) return;
            string text = Display(mValue);
            if (mInput.Text != text) mInput.Text = text;
        }

        /// <summary>The user scrolled the wheel to a value.</summary>
        internal void PerformPick(int value)
        {
            int old = mValue;
            Value = value;
            if (old == mValue) return;
            if (mListener != null) mListener.OnValueChange(this, old, mValue);
            EventHandler<ValueChangeEventArgs> handler = ValueChanged;
            if (handler != null) handler(this, new ValueChangeEventArgs(this, old, mValue));
        }

        public event EventHandler<ValueChangeEventArgs> ValueChanged;

        public interface IFormatter : IJavaObject
        {
            string Format(int value);
        }

        public interface IOnValueChangeListener : IJavaObject
        {
            void OnValueChange(NumberPicker picker, int oldVal, int newVal);
        }

        public class ValueChangeEventArgs : EventArgs
        {
            public ValueChangeEventArgs(NumberPicker picker, int oldVal, int newVal)
            {
                Picker = picker;
                OldVal = oldVal;
                NewVal = newVal;
            }

            public NumberPicker Picker { get; private set; }
            public int OldVal { get; private set; }
            public int NewVal { get; private set; }
        }
    }

    public class CalendarView : FrameLayout
    {
        public CalendarView(Context context) : base(context) { MaxDate = long.MaxValue; }
        public CalendarView(Context context, IAttributeSet attrs) : base(context, attrs) { MaxDate = long.MaxValue; }

        /// <summary>
        /// 0 until set here; Android's CalendarView starts at today's date.
        /// </summary>
        public long Date { get; set; }
        public long MinDate { get; set; }
        public long MaxDate { get; set; }
        public int FirstDayOfWeek { get; set; }
        public bool ShowWeekNumber { get; set; }
        public int FocusedMonthDateColor { get; set; }
        public int UnfocusedMonthDateColor { get; set; }
    }

    /// <summary>Picks a date; the host's pick tells the date-changed listener as a user's would.</summary>
    public class DatePicker : FrameLayout
    {
        private IOnDateChangedListener mListener;
        private readonly CalendarView mCalendar;

        public DatePicker(Context context) : this(context, null) { }

        public DatePicker(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            mCalendar = new CalendarView(context);
            DateTime today = DateTime.Today;
            Year = today.Year;
            Month = today.Month - 1;
            DayOfMonth = today.Day;
            MaxDate = long.MaxValue;
        }

        public int Year { get; private set; }

        /// <summary>0-based month, as on Android.</summary>
        public int Month { get; private set; }

        public int DayOfMonth { get; private set; }

        public long MinDate { get; set; }

        public long MaxDate { get; set; }

        public bool SpinnersShown { get; set; }

        public bool CalendarViewShown { get; set; }

        public CalendarView CalendarView { get { return mCalendar; } }

        public void Init(int year, int monthOfYear, int dayOfMonth, IOnDateChangedListener onDateChangedListener)
        {
            Year = year;
            Month = monthOfYear;
            DayOfMonth = dayOfMonth;
            mListener = onDateChangedListener;
        }

        public void UpdateDate(int year, int month, int dayOfMonth)
        {
            // MinDate and MaxDate are not applied here; Android clamps the date into that range
            // before telling the listener.
            if (Year == year && Month == month && DayOfMonth == dayOfMonth) return;
            Year = year;
            Month = month;
            DayOfMonth = dayOfMonth;
            if (mListener != null) mListener.OnDateChanged(this, year, month, dayOfMonth);
        }

        public interface IOnDateChangedListener : IJavaObject
        {
            void OnDateChanged(DatePicker view, int year, int monthOfYear, int dayOfMonth);
        }

    }

    /// <summary>Picks a time: keeps the hour and minute set on it.</summary>
    public class TimePicker : FrameLayout
    {
        private int mHour;
        private int mMinute;

        public TimePicker(Context context) : this(context, null) { }

        public TimePicker(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            DateTime now = DateTime.Now;
            mHour = now.Hour;
            mMinute = now.Minute;
        }

        public int Hour { get { return mHour; } set { SetTime(value, mMinute); } }

        public int Minute { get { return mMinute; } set { SetTime(mHour, value); } }

        public Java.Lang.Integer CurrentHour { get { return new Java.Lang.Integer(mHour); } set { Hour = value; } }

        public Java.Lang.Integer CurrentMinute { get { return new Java.Lang.Integer(mMinute); } set { Minute = value; } }

        public bool Is24HourView { get; private set; }

        public void SetIs24HourView(Java.Lang.Boolean is24HourView) { Is24HourView = is24HourView != null && is24HourView.BooleanValue(); }

        private void SetTime(int hour, int minute)
        {
            if (hour == mHour && minute == mMinute) return;
            mHour = hour;
            mMinute = minute;
        }

    }
}
