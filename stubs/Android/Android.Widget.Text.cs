// Stand-in for the Android host API (Mono.Android, Android.Widget: text views and buttons): only the members this app calls.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Java.Lang;

namespace Android.Widget
{
    /// <summary>A text label; its text changes raise the text watcher events.</summary>
    public class TextView : View
    {
        private string mText = string.Empty;
        private ICharSequence mFormatted;
        private string mHint;
        private IInputFilter[] mFilters = new IInputFilter[0];
        private readonly List<ITextWatcher> mWatchers = new List<ITextWatcher>();
        private readonly TextPaint mPaint = new TextPaint();
        private int mMaxLines = int.MaxValue;
        private IEditable mEditable;

        public TextView(Context context) : base(context)
        {
            mPaint.TextSize = 14 * DisplayMetrics.DeviceDensity;
        }

        public TextView(Context context, IAttributeSet attrs) : this(context, attrs, 0, 0)
        {
        }

        public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public TextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            mPaint.TextSize = 14 * DisplayMetrics.DeviceDensity;
            XmlAttributeSet xml = attrs as XmlAttributeSet;
            if (xml != null) ApplyTextAttributes(xml);
        }

        protected TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public bool LinksClickable { get; set; } = true;

        private void ApplyTextAttributes(XmlAttributeSet a)
        {
            string value;
            if ((value = Attribute(a, "android:text")) != null) mText = AppResources.ResolveString(value) ?? string.Empty;
            if ((value = Attribute(a, "android:hint")) != null) mHint = AppResources.ResolveString(value);
            int number;
            if (AppResources.TryParseInt(Attribute(a, "android:maxLines"), out number)) mMaxLines = number;
            if (AppResources.TryParseInt(Attribute(a, "android:lines"), out number)) mMaxLines = number;
            bool flag;
            if (AppResources.TryParseBool(Attribute(a, "android:singleLine"), out flag) && flag) mMaxLines = 1;
            if (AppResources.TryParseInt(Attribute(a, "android:maxLength"), out number)) mFilters = new IInputFilter[] { new InputFilterLengthFilter(number) };
            float pixels;
            if (AppResources.TryParseDimension(Attribute(a, "android:textSize"), out pixels)) mPaint.TextSize = pixels;
            int color;
            if (AppResources.TryParseColor(Attribute(a, "android:textColor"), out color)) mPaint.Color = new Color(color);
            if ((value = Attribute(a, "android:inputType")) != null) InputType = ParseInputType(value);
            if ((value = Attribute(a, "android:gravity")) != null) Gravity = ParseGravity(value);
            if (Attribute(a, "android:password") == "true") TransformationMethod = PasswordTransformationMethod.Instance;
        }

        /// <summary>An attribute from the element, else from its style.</summary>
        private static string Attribute(XmlAttributeSet a, string name)
        {
            string value = a.Get(name);
            if (value == null && a.Style != null) value = AppResources.GetStyleItem(a.Style, name);
            return value;
        }

        internal static GravityFlags ParseGravity(string value)
        {
            GravityFlags gravity = GravityFlags.NoGravity;
            foreach (string part in value.Split('|').Select(p => p.Trim()))
            {
                switch (part)
                {
                    case "center": gravity |= GravityFlags.Center; break;
                    case "center_vertical": gravity |= GravityFlags.CenterVertical; break;
                    case "center_horizontal": gravity |= GravityFlags.CenterHorizontal; break;
                    case "left": gravity |= GravityFlags.Left; break;
                    case "right": gravity |= GravityFlags.Right; break;
                    case "top": gravity |= GravityFlags.Top; break;
                    case "bottom": gravity |= GravityFlags.Bottom; break;
                    case "start": gravity |= GravityFlags.Start; break;
                    case "end": gravity |= GravityFlags.End; break;
                }
            }
            return gravity;
        }

        private static InputTypes ParseInputType(string value)
        {
            InputTypes type = InputTypes.Null;
            foreach (string part in value.Split('|').Select(p => p.Trim()))
            {
                switch (part)
                {
                    case "text": type |= InputTypes.ClassText; break;
                    case "number": type |= InputTypes.ClassNumber; break;
                    case "numberDecimal": type |= InputTypes.ClassNumber | InputTypes.NumberFlagDecimal; break;
                    case "numberSigned": type |= InputTypes.ClassNumber | InputTypes.NumberFlagSigned; break;
                    case "phone": type |= InputTypes.ClassPhone; break;
                    case "textPassword": type |= InputTypes.ClassText | InputTypes.TextVariationPassword; break;
                    case "textEmailAddress": type |= InputTypes.ClassText | InputTypes.TextVariationEmailAddress; break;
                    case "textMultiLine": type |= InputTypes.ClassText | InputTypes.TextFlagMultiLine; break;
                    case "textCapWords": type |= InputTypes.ClassText | InputTypes.TextFlagCapWords; break;
                    case "textCapSentences": type |= InputTypes.ClassText | InputTypes.TextFlagCapSentences; break;
                    case "datetime": case "date": case "time": type |= InputTypes.ClassDatetime; break;
                }
            }
            return type;
        }

        // ------------------------------------------------------------ text

        public string Text
        {
            get { return mText; }
            set { SetTextInternal(value, null); }
        }

        public ICharSequence TextFormatted
        {
            get { return mFormatted ?? new Java.Lang.String(mText); }
            set { SetTextInternal(value == null ? null : value.ToString(), value); }
        }

        public void SetText(int resid)
        {
            Text = Context.GetString(resid);
        }

        public void Append(string text)
        {
            Text = mText + text;
        }

        /// <summary>Replaces the text: the length filters apply, then the watchers and events are told.</summary>
        private void SetTextInternal(string value, ICharSequence formatted)
        {
            value = value ?? string.Empty;
            foreach (IInputFilter filter in mFilters)
            {
                ICharSequence filtered = filter.FilterFormatted(new Java.Lang.String(value), 0, value.Length, new SpannableString(string.Empty), 0, 0);
                if (filtered != null)
                {
                    value = filtered.ToString();
                    formatted = null;
                }
            }
            string old = mText;
            var oldSequence = new Java.Lang.String(old);
            foreach (ITextWatcher watcher in mWatchers.ToList()) watcher.BeforeTextChanged(oldSequence, 0, old.Length, value.Length);
            EventHandler<TextChangedEventArgs> before = BeforeTextChanged;
            if (before != null) before(this, new TextChangedEventArgs(oldSequence, 0, old.Length, value.Length));
            mText = value;
            mFormatted = formatted;
            OnTextChanged(new Java.Lang.String(value), 0, old.Length, value.Length);
            var sequence = new Java.Lang.String(value);
            foreach (ITextWatcher watcher in mWatchers.ToList()) watcher.OnTextChanged(sequence, 0, old.Length, value.Length);
            EventHandler<TextChangedEventArgs> changed = TextChanged;
            if (changed != null) changed(this, new TextChangedEventArgs(sequence, 0, old.Length, value.Length));
            IEditable editable = EditableText;
            foreach (ITextWatcher watcher in mWatchers.ToList()) watcher.AfterTextChanged(editable);
            EventHandler<AfterTextChangedEventArgs> after = AfterTextChanged;
            if (after != null) after(this, new AfterTextChangedEventArgs(editable));
        }

        protected virtual void OnTextChanged(ICharSequence text, int start, int lengthBefore, int lengthAfter)
        {
        }

        public IEditable EditableText
        {
            get
            {
                if (mEditable == null) mEditable = new Editable(this);
                return mEditable;
            }
        }

        public int Length() { return mText.Length; }

        public event EventHandler<TextChangedEventArgs> BeforeTextChanged;

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

        public event EventHandler<EditorActionEventArgs> EditorAction;

        public void AddTextChangedListener(ITextWatcher watcher) { if (watcher != null) mWatchers.Add(watcher); }

        public void RemoveTextChangedListener(ITextWatcher watcher) { mWatchers.Remove(watcher); }

        /// <summary>The editor action key (done, next...) was pressed; true when a handler took it.</summary>
        internal bool PerformEditorAction(Android.Views.InputMethods.ImeAction action)
        {
            EventHandler<EditorActionEventArgs> handler = EditorAction;
            if (handler == null) return false;
            var args = new EditorActionEventArgs(true, action, null);
            handler(this, args);
            return args.Handled;
        }

        public string Hint
        {
            get { return mHint; }
            set { mHint = value; }
        }

        public ICharSequence HintFormatted
        {
            get { return mHint == null ? null : new Java.Lang.String(mHint); }
            set { mHint = value == null ? null : value.ToString(); }
        }

        public void SetHint(int resid) { mHint = Context.GetString(resid); }

        public string Error { get; set; }

        /// <summary>
        /// The icon is dropped and no popup is shown; Android draws the error icon and shows the
        /// message beside the field.
        /// </summary>
        public void SetError(string error, Drawable icon) { Error = error; }

        public InputTypes InputType { get; set; }

        public Android.Views.InputMethods.ImeAction ImeOptions { get; set; }

        public GravityFlags Gravity { get; set; }

        public TextUtils.TruncateAt Ellipsize { get; set; }

        public IMovementMethod MovementMethod { get; set; }

        public ITransformationMethod TransformationMethod { get; set; }

        public int MaxLines { get { return mMaxLines == int.MaxValue ? -1 : mMaxLines; } }

        public void SetMaxLines(int maxLines) { mMaxLines = maxLines; }

        /// <summary>
        /// Only the maximum is set here; Android's SetLines fixes the height to exactly this many
        /// lines, setting both minimum and maximum.
        /// </summary>
        public void SetLines(int lines) { mMaxLines = lines; }

        public void SetSingleLine(bool singleLine) { mMaxLines = singleLine ? 1 : int.MaxValue; }

        /// <summary>
        /// Empty in this stub: the text is never upper-cased, unlike Android, which shows it in
        /// capitals when this is on.
        /// </summary>
        public void SetAllCaps(bool allCaps) { }

        /// <summary>
        /// Counts only newline breaks, so long lines never wrap into extra lines, unlike Android,
        /// which counts laid-out lines. An empty text gives 1 here.
        /// </summary>
        public int LineCount { get { return mText.Length == 0 ? 1 : Math.Min(mText.Count(c => c == '\n') + 1, mMaxLines); } }

        /// <summary>
        /// Derived from the text size alone, not from the typeface's font metrics as in Android.
        /// </summary>
        public int LineHeight { get { return (int)Math.Round(mPaint.TextSize * 1.2f + LineSpacingExtra); } }

        public float LineSpacingExtra { get; private set; }

        /// <summary>
        /// The multiplier is ignored; Android scales the line height by it as well as adding the
        /// extra spacing.
        /// </summary>
        public void SetLineSpacing(float add, float mult) { LineSpacingExtra = add; }

        public int GetLineBounds(int line, Rect bounds)
        {
            int top = line * LineHeight + PaddingTop;
            if (bounds != null) bounds.Set(PaddingLeft, top, Width - PaddingRight, top + LineHeight);
            return top + LineHeight - (int)(mPaint.TextSize * 0.2f);
        }

        public TextPaint Paint { get { return mPaint; } }

        public float TextSize
        {
            get { return mPaint.TextSize; }
            set { mPaint.TextSize = value * DisplayMetrics.DeviceDensity; }
        }

        public void SetTextSize(ComplexUnitType unit, float size)
        {
            mPaint.TextSize = TypedValue.ApplyDimension(unit, size, DisplayMetrics.Device);
        }

        public Typeface Typeface
        {
            get { return mPaint.Typeface; }
            set { mPaint.Typeface = value; }
        }

        public void SetTypeface(Typeface tf, TypefaceStyle style)
        {
            mPaint.Typeface = Typeface.Create(tf, style);
        }

        public ColorStateList TextColors { get; private set; }

        public int CurrentTextColor { get { return mPaint.Color.ToArgb(); } }

        public void SetTextColor(Color color)
        {
            mPaint.Color = color;
            TextColors = ColorStateList.ValueOf(color);
        }

        public void SetTextColor(ColorStateList colors)
        {
            if (colors == null) return;
            TextColors = colors;
            mPaint.Color = new Color(colors.DefaultColor);
        }

        public int CurrentHintTextColor { get; private set; }

        public void SetHintTextColor(Color color) { CurrentHintTextColor = color.ToArgb(); }

        public void SetHintTextColor(ColorStateList colors) { if (colors != null) CurrentHintTextColor = colors.DefaultColor; }

        public void SetFilters(IInputFilter[] filters) { mFilters = filters ?? new IInputFilter[0]; }

        public IInputFilter[] GetFilters() { return mFilters; }

        public int CompoundDrawablePadding { get; set; }

        internal Drawable[] CompoundDrawables { get; private set; }

        public void SetCompoundDrawablesWithIntrinsicBounds(Drawable left, Drawable top, Drawable right, Drawable bottom)
        {
            CompoundDrawables = new[] { left, top, right, bottom };
        }

        public void SetCompoundDrawablesWithIntrinsicBounds(int left, int top, int right, int bottom)
        {
            CompoundDrawables = new[] { left, top, right, bottom }.Select(id => id == 0 ? null : Drawable.FromResource(id)).ToArray();
        }

        public void SetCompoundDrawables(Drawable left, Drawable top, Drawable right, Drawable bottom)
        {
            CompoundDrawables = new[] { left, top, right, bottom };
        }

        /// <summary>
        /// Only a minimum is set; Android's SetWidth makes the view exactly this wide by setting
        /// both minimum and maximum.
        /// </summary>
        public void SetWidth(int pixels) { SetMinimumWidth(pixels); }

        /// <summary>
        /// Only a minimum is set; Android's SetHeight sets both minimum and maximum, giving an
        /// exact height.
        /// </summary>
        public void SetHeight(int pixels) { SetMinimumHeight(pixels); }

        /// <summary>
        /// Empty in this stub; Android caps the measured width at this value.
        /// </summary>
        public void SetMaxWidth(int maxpixels) { }

        /// <summary>
        /// Empty in this stub; Android caps the measured height at this value.
        /// </summary>
        public void SetMaxHeight(int maxHeight) { }

        public void SetMinWidth(int minpixels) { SetMinimumWidth(minpixels); }

        public void SetMinHeight(int minHeight) { SetMinimumHeight(minHeight); }

        /// <summary>With the link movement method, a tap on the text clicks its (first) clickable span.</summary>
        public override bool OnTouchEvent(MotionEvent e)
        {
            var spanned = mFormatted as SpannableString;
            if (MovementMethod is LinkMovementMethod && spanned != null)
            {
                // Takes the first clickable span wherever the touch lands; Android's link movement
                // method clicks only the span under the touch point.
                var span = spanned.Spans.Select(s => s.What).OfType<Android.Text.Style.ClickableSpan>().FirstOrDefault();
                if (span != null)
                {
                    if (e.Action == MotionEventActions.Up) span.OnClick(this);
                    return true;
                }
            }
            return base.OnTouchEvent(e);
        }


        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, Android.Views.InputMethods.ImeAction actionId, KeyEvent e)
            {
                Handled = handled;
                ActionId = actionId;
                Event = e;
            }

            public bool Handled { get; set; }
            public Android.Views.InputMethods.ImeAction ActionId { get; private set; }
            public KeyEvent Event { get; private set; }
        }

        /// <summary>The view's text as an editable sequence.</summary>
        private sealed class Editable : Java.Lang.Object, IEditable
        {
            private readonly TextView mView;

            public Editable(TextView view) { mView = view; }

            public IEditable Append(string text) { mView.Append(text); return this; }
            public void Clear() { mView.Text = string.Empty; }
            /// <summary>
            /// Spans are discarded, unlike an Android editable, which keeps them on the text.
            /// </summary>
            public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags) { }
            public char CharAt(int index) { return mView.mText[index]; }
            public int Length() { return mView.mText.Length; }
            public override string ToString() { return mView.mText; }
            public IEnumerator<char> GetEnumerator() { return mView.mText.GetEnumerator(); }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return mView.mText.GetEnumerator(); }
        }
    }

    /// <summary>An editable text field.</summary>
    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
            Focusable = true;
            FocusableInTouchMode = true;
            Clickable = true;
        }

        public EditText(Context context, IAttributeSet attrs) : this(context, attrs, 0, 0)
        {
        }

        public EditText(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public EditText(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Focusable = true;
            FocusableInTouchMode = true;
            Clickable = true;
        }

        protected EditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int SelectionStart { get; private set; }

        public int SelectionEnd { get; private set; }

        public void SetSelection(int index)
        {
            SetSelection(index, index);
        }

        public void SetSelection(int start, int stop)
        {
            if (start < 0 || start > Text.Length || stop < 0 || stop > Text.Length) throw new Java.Lang.IndexOutOfBoundsException("setSpan (" + start + " ... " + stop + ") ends beyond length " + Text.Length);
            SelectionStart = start;
            SelectionEnd = stop;
        }

        public void SelectAll()
        {
            SelectionStart = 0;
            SelectionEnd = Text.Length;
        }

        /// <summary>A tap gives the field the focus.</summary>
        public override bool OnTouchEvent(MotionEvent e)
        {
            if (e.Action == MotionEventActions.Up && Enabled) RequestFocus();
            return base.OnTouchEvent(e);
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
            Clickable = true;
            Focusable = true;
        }

        public Button(Context context, IAttributeSet attrs) : this(context, attrs, 0, 0)
        {
        }

        public Button(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public Button(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Clickable = true;
            Focusable = true;
        }

        protected Button(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    /// <summary>A two-state button; a click toggles it.</summary>
    public abstract class CompoundButton : Button
    {
        private bool mChecked;
        private IOnCheckedChangeListener mListener;

        protected CompoundButton(Context context) : base(context)
        {
        }

        protected CompoundButton(Context context, IAttributeSet attrs) : this(context, attrs, 0, 0)
        {
        }

        protected CompoundButton(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        protected CompoundButton(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            XmlAttributeSet xml = attrs as XmlAttributeSet;
            bool flag;
            if (xml != null && AppResources.TryParseBool(xml.Get("android:checked"), out flag)) mChecked = flag;
        }

        protected CompoundButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual bool Checked
        {
            get { return mChecked; }
            set
            {
                if (mChecked == value) return;
                mChecked = value;
                if (mListener != null) mListener.OnCheckedChanged(this, value);
                EventHandler<CheckedChangeEventArgs> handler = CheckedChange;
                if (handler != null) handler(this, new CheckedChangeEventArgs(value));
            }
        }

        public virtual void Toggle()
        {
            Checked = !Checked;
        }

        public override bool PerformClick()
        {
            Toggle();
            base.PerformClick();
            // Always reports the click as handled; Android returns what the base click gave, which
            // is false when no click listener is set.
            return true;
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public void SetOnCheckedChangeListener(IOnCheckedChangeListener listener)
        {
            mListener = listener;
        }

        public interface IOnCheckedChangeListener : IJavaObject
        {
            void OnCheckedChanged(CompoundButton buttonView, bool isChecked);
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
            public bool IsChecked { get; private set; }
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public CheckBox(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public CheckBox(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected CheckBox(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    /// <summary>A click checks a radio button; it does not uncheck it.</summary>
    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }
        public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public RadioButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public RadioButton(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected RadioButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public override void Toggle()
        {
            if (!Checked) base.Toggle();
        }
    }


    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    /// <summary>A short message; shown ones are kept for the host to read.</summary>
    public class Toast : Java.Lang.Object
    {
        private readonly Context mContext;

        public Toast(Context context)
        {
            mContext = context;
        }

        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            var toast = new Toast(context);
            toast.Text = text;
            toast.Duration = duration;
            return toast;
        }

        public static Toast MakeText(Context context, int resId, ToastLength duration)
        {
            return MakeText(context, context.GetString(resId), duration);
        }

        internal string Text { get; private set; }

        public ToastLength Duration { get; set; }

        public View View { get; set; }

        public void SetText(string s) { Text = s; }

        public void SetText(int resId) { Text = mContext.GetString(resId); }

        /// <summary>
        /// Ignored in this stub; Android places the toast at this gravity and offset.
        /// </summary>
        public void SetGravity(GravityFlags gravity, int xOffset, int yOffset) { }

        public virtual void Show()
        {
            // Nothing is drawn on screen; the toast is only handed to the host, while Android
            // shows it for its duration.
            Android.App.AndroidHost.RecordToast(this);
        }

        /// <summary>
        /// Empty in this stub; Android hides the toast if it is showing.
        /// </summary>
        public virtual void Cancel()
        {
        }
    }
}

namespace Java.Lang
{
    public class IndexOutOfBoundsException : RuntimeException
    {
        public IndexOutOfBoundsException() { }
        public IndexOutOfBoundsException(string message) : base(message) { }
    }
}
