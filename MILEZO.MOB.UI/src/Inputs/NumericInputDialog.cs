/*
 * Shows a dialog in which a decimal number is picked on Android NumberPicker wheels: one wheel for
 * the integer part and, when the precision is above zero, one for the scaled fractional digits,
 * with an optional unit label before or after them. NewInstace packs the settings into the
 * fragment arguments. OnCreate reads them back, or reads the saved state after a recreation, and
 * OnCreateDialog builds the views through Initialize. While the dialog is resumed, wheel scrolls
 * and typed digits go through UpdateValue, which rebuilds Value and narrows the fraction wheel's
 * range to keep the result within min and max. The buttons report to the target fragment's
 * INumericInputDialogListener and dismiss the dialog.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Support.V7.App;
using Android.Text;
using Android.Views;
using Android.Widget;

using MILEZO.MOB.UI.Widget;
using EditText = Android.Widget.EditText;

namespace MILEZO.MOB.UI.Inputs
{
    public class NumericInputDialog : BaseDialogFragment
    {
        private const int ABC = 0;

        public decimal Value { get; private set; }
        protected int Position { get; set; }
        protected static readonly string PARAMS_POSITION = "Position";
        protected static readonly string PARAMS_MIN = "Min";
        protected static readonly string PARAMS_MAX = "Max";
        protected static readonly string PARAMS_PRECISION = "UnitPrecision";
        protected static readonly string PARAMS_UNIT_PREFIX = "UnitPrefix";
        protected static readonly string PARAMS_UNIT_SYMBOL = "UnitSymbol";
        protected static readonly string PARAMS_VALUE = "Value";

        protected void UpdateUiTitleText()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    mTitleTextView.Text = GetTitle(Activity);
                }
            });
        }

        private void UpdateUiTitleImageResource()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    if (mTitleImageResource != -1)
                    {
                        mTitleImage.Visibility = ViewStates.Visible;
                        mTitleImage.SetImageResource(mTitleImageResource);
                    }
                    else
                    {
                        mTitleImage.Visibility = ViewStates.Gone;
                    }
                }
            });
        }

        private void UpdateUiUnit()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed && mTextUnit != null)
                {
                    mTextUnit.Text = mUnitSymbol;
                }
            });
        }

        /// <summary>
        /// A null min becomes 0 and a null max becomes decimal.MaxValue, and a negative precision
        /// is raised to 0. A null oldValue starts the dialog at min: with min 5 and oldValue null,
        /// Value starts at 5. Decimals are stored as invariant-culture strings because a Bundle has
        /// no decimal type. OnCreate parses them with the same culture, so the round trip does not
        /// depend on the device locale.
        /// </summary>
        public static NumericInputDialog NewInstace(
            decimal? oldValue,
            decimal? min,
            decimal? max,
            int precision,
            bool unitPrefix,
            string unitSymbol,
            int position,
            string titleText,
            string positiveButtonText,
            string negativeButtonText)
        {
            NumericInputDialog dialog = new NumericInputDialog();

            min = min ?? 0;
            max = max ?? decimal.MaxValue;
            precision = precision < 0 ? 0 : precision;
            decimal? value = oldValue != null ? oldValue.Value : min;

            Bundle argument = new Bundle();
            argument.PutString(PARAMS_VALUE, value.Value.ToString(CultureInfo.InvariantCulture));
            argument.PutInt(PARAMS_POSITION, position);
            argument.PutString(PARAMS_MIN, min.Value.ToString(CultureInfo.InvariantCulture));
            argument.PutString(PARAMS_MAX, max.Value.ToString(CultureInfo.InvariantCulture));
            argument.PutInt(PARAMS_PRECISION, precision);
            argument.PutBoolean(PARAMS_UNIT_PREFIX, unitPrefix);
            argument.PutString(PARAMS_UNIT_SYMBOL, unitSymbol);

            argument.PutString(PARAMS_TITLE, titleText);
            argument.PutString(PARAMS_POSITIVE_BUTTON_TEXT, positiveButtonText);
            argument.PutString(PARAMS_NEGATIVE_BUTTON_TEXT, negativeButtonText);

            dialog.Arguments = argument;

            return dialog;
        }

        /// <summary>
        /// The dialog must have a target fragment that implements INumericInputDialogListener,
        /// otherwise the cast throws. The saved state is preferred over the arguments, so a value
        /// changed before a rotation survives it. The separator comes from the current culture and
        /// is used only as the label text between the wheels.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            mListener = (INumericInputDialogListener)TargetFragment;
            mIntegerPartView = new List<NumberPicker>();
            mDigitsOfSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            if (savedInstanceState != null)
            {
                Value = decimal.Parse(savedInstanceState.GetString(PARAMS_VALUE), CultureInfo.InvariantCulture);
                Position = savedInstanceState.GetInt(PARAMS_POSITION);
                mMin = decimal.Parse(savedInstanceState.GetString(PARAMS_MIN), CultureInfo.InvariantCulture);
                mMax = decimal.Parse(savedInstanceState.GetString(PARAMS_MAX), CultureInfo.InvariantCulture);
                mPrecision = savedInstanceState.GetInt(PARAMS_PRECISION);
                mUnitPrefix = savedInstanceState.GetBoolean(PARAMS_UNIT_PREFIX);
                mUnitSymbol = savedInstanceState.GetString(PARAMS_UNIT_SYMBOL);
            }
            else
            {
                Value = decimal.Parse(Arguments.GetString(PARAMS_VALUE), CultureInfo.InvariantCulture);
                Position = Arguments.GetInt(PARAMS_POSITION);
                mMin = decimal.Parse(Arguments.GetString(PARAMS_MIN), CultureInfo.InvariantCulture);
                mMax = decimal.Parse(Arguments.GetString(PARAMS_MAX), CultureInfo.InvariantCulture);
                mPrecision = Arguments.GetInt(PARAMS_PRECISION);
                mUnitPrefix = Arguments.GetBoolean(PARAMS_UNIT_PREFIX);
                mUnitSymbol = Arguments.GetString(PARAMS_UNIT_SYMBOL);
            }
        }

        /// <summary>
        /// Writes the same keys and the same invariant formatting that OnCreate reads. mMax is
        /// saved after any clamp made in Initialize.
        /// </summary>
        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutString(PARAMS_VALUE, Value.ToString(CultureInfo.InvariantCulture));
            outState.PutInt(PARAMS_POSITION, Position);
            outState.PutString(PARAMS_MIN, mMin.ToString(CultureInfo.InvariantCulture));
            outState.PutString(PARAMS_MAX, mMax.ToString(CultureInfo.InvariantCulture));
            outState.PutInt(PARAMS_PRECISION, mPrecision);
            outState.PutBoolean(PARAMS_UNIT_PREFIX, mUnitPrefix);
            outState.PutString(PARAMS_UNIT_SYMBOL, mUnitSymbol);
        }

        /// <summary>
        /// Each button is shown only when its text was given, either as a string or as a resource
        /// id that is not -1. Otherwise it is removed from the layout. Initialize must run here,
        /// after mInputPanel is found and before the view is handed to the builder.
        /// </summary>
        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            Android.Support.V7.App.AlertDialog.Builder builder = new Android.Support.V7.App.AlertDialog.Builder(Activity);

            View root = LayoutInflater.FromContext(Activity).Inflate(Resource.Layout.inputdialog_numeric, null, false);

            mTitleImage = root.FindViewById<ImageView>(Resource.Id.InputDialog_Numeric_Icon);
            mTitleTextView = root.FindViewById<Widget.TextView>(Resource.Id.InputDialog_Numeric_Title);
            mInputPanel = root.FindViewById<LinearLayout>(Resource.Id.InputDialog_Numeric_InputPanel);
            mButton1 = root.FindViewById<Widget.Button>(Resource.Id.InputDialog_Numeric_Button1);
            mButton2 = root.FindViewById<Widget.Button>(Resource.Id.InputDialog_Numeric_Button2);

            if (mPositiveButtonText != null || mPositiveButtonTextResId != -1)
            {
                mButton1.Text = GetPositiveText(Activity);
                mButton1.Visibility = ViewStates.Visible;
            }
            else
            {
                mButton1.Visibility = ViewStates.Gone;
            }

            if (mNegativeButtonText != null || mNegativeButtonTextResId != -1)
            {
                mButton2.Text = GetNegativeText(Activity);
                mButton2.Visibility = ViewStates.Visible;
            }
            else
            {
                mButton2.Visibility = ViewStates.Gone;
            }

            Initialize();

            builder.SetView(root);
            return builder.Create();
        }

        /// <summary>
        /// The title, icon and unit are refreshed here because the UpdateUi methods skip their work
        /// while the fragment is not resumed. Handlers are attached on each resume and detached in
        /// OnPause, so a pause and resume cycle never attaches them twice.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            UpdateUiTitleText();
            UpdateUiTitleImageResource();
            UpdateUiUnit();

            foreach (var picker in mIntegerPartView)
            {
                picker.ValueChanged += NumberPicker_ValueChanged;
            }

            if (mFractionPartView != null)
            {
                mFractionPartView.ValueChanged += NumberPicker_ValueChanged;
            }

            mButton1.Click += Button1_Click;
            mButton2.Click += Button2_Click;
        }

        public override void OnPause()
        {
            base.OnPause();
            foreach (var picker in mIntegerPartView)
            {
                picker.ValueChanged -= NumberPicker_ValueChanged;
            }

            if (mFractionPartView != null)
            {
                mFractionPartView.ValueChanged -= NumberPicker_ValueChanged;
            }

            mButton1.Click -= Button1_Click;
            mButton2.Click -= Button2_Click;
        }

        private void NumberPicker_ValueChanged(object sender, NumberPicker.ValueChangeEventArgs e)
        {
            UpdateValue();
        }

        /// <summary>
        /// Reports the last Value computed by UpdateValue. If no wheel moved, this is the value
        /// parsed in OnCreate.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            mListener.NumericInputDialogPositiveClick(Position, Value);
            Dismiss();
        }

        private void Button2_Click(object sender, EventArgs e)
        {
            mListener.NumericInputDialogNegativeClick(Position);
            Dismiss();
        }

        /// <summary>
        /// Connects typing in a wheel's inner EditText to the wheel itself. Each typed number that
        /// is at least the wheel's MinValue is written to the wheel, and the dialog value is
        /// recomputed. Empty text is ignored, and so are numbers below the minimum, such as a
        /// partly typed entry.
        /// </summary>
        class NumberPickerTextWatcher : Java.Lang.Object, ITextWatcher
        {
            private NumericInputDialog mDialog;
            private NumberPicker mPicker;
            public NumberPickerTextWatcher(NumericInputDialog dialog, NumberPicker picker)
            {
                mDialog = dialog;
                mPicker = picker;
            }

            public void AfterTextChanged(IEditable s)
            {
                if (s.Length() != 0)
                {
                    int value = int.Parse(s.ToString());
                    if (value >= mPicker.MinValue)
                    {
                        mPicker.Value = value;
                        mDialog.UpdateValue();
                    }
                }
            }

            public void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after)
            {
            }

            public void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count)
            {
            }
        }

        /// <summary>
        /// Zero-pads a wheel label to a fixed width. With a width of 3, the value 7 is shown as
        /// "007".
        /// </summary>
        class IntegerPartFormatter : Java.Lang.Object, NumberPicker.IFormatter
        {
            private readonly int mDigit;

            public IntegerPartFormatter(int digit)
            {
                mDigit = digit;
            }

            public string Format(int value)
            {
                return value.ToString().PadLeft(mDigit, '0');
            }
        }

        private INumericInputDialogListener mListener;
        private Widget.TextView mTitleTextView;
        private ImageView mTitleImage;
        private Widget.Button mButton1;
        private Widget.Button mButton2;
        private Android.Widget.TextView mTextUnit;
        private string mUnitSymbol = string.Empty;
        private LinearLayout mInputPanel;
        private List<NumberPicker> mIntegerPartView;
        private NumberPicker mFractionPartView;
        private string mDigitsOfSeparator;
        private decimal mMin;
        private decimal mMax;
        private int mPrecision;
        private bool mUnitPrefix;

        /// <summary>
        /// Clears the panel first, so a rebuild never duplicates wheels. The integer wheel runs
        /// from the truncated min to the truncated max, and both casts drop the fraction toward
        /// zero. For example, min 1.25, max 3.50, precision 2 and Value 2.10 give an integer wheel
        /// of 1..3 set to 2 and a fraction wheel of 0..99 set to 10.
        /// </summary>
        private void Initialize()
        {
            mInputPanel.RemoveAllViews();
            int integerValue = (int)Value;
            int fractionValue = GetFractionValue(Value, mPrecision);


            int minIntegerValue = (int)mMin;
            int maxIntegerValue;

            if (mMax >= int.MaxValue)
            {
                // Android NumberPicker ไม่สามารถใส่ค่ามากกว่า 2147483646 ได้ จึงต้องกำหนดให้เหลือเท่านี้
                maxIntegerValue = int.MaxValue - 1;
                // mMax is lowered as well, so the fraction range checks and the saved state use
                // the same bound as the wheel.
                mMax = int.MaxValue - 1;
            }
            else
            {
                maxIntegerValue = (int)mMax;
            }

            // A prefix unit is added before the wheels and a suffix unit after them. In both cases
            // the label exists only when a symbol was given.
            if (mUnitPrefix)
            {
                AddUnitView();
            }

            var pickerInteger = new NumberPicker(this.Context);
            pickerInteger.SetPadding(12, 0, 12, 0);
            pickerInteger.MinValue = minIntegerValue;
            pickerInteger.MaxValue = maxIntegerValue;
            pickerInteger.Value = integerValue;
            var integerEditText = FindInput(pickerInteger);
            integerEditText.AddTextChangedListener(new NumberPickerTextWatcher(this, pickerInteger));

            mIntegerPartView.Add(pickerInteger);
            mInputPanel.AddView(pickerInteger);

            // With precision 0 there is no separator and no fraction wheel, so mFractionPartView
            // stays null. OnResume, OnPause and UpdateValue check for that.
            if (mPrecision > 0)
            {
                Widget.TextView textSeperator = new Widget.TextView(this.Context);
                textSeperator.Gravity = GravityFlags.CenterVertical;
                textSeperator.Text = mDigitsOfSeparator;
                mInputPanel.AddView(textSeperator, new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent));

                // When the start value is already at the integer wheel's maximum, the fraction
                // wheel is fixed at 0..0.
                if (pickerInteger.MaxValue <= integerValue)
                {
                    minIntegerValue = 0;
                    maxIntegerValue = 0;
                }
                else
                {
                    FindMinAndMaxFractionPartView(out minIntegerValue, out maxIntegerValue);
                }
                var pickerFraction = new NumberPicker(this.Context);
                pickerFraction.SetPadding(12, 0, 12, 0);
                pickerFraction.MinValue = minIntegerValue;
                pickerFraction.MaxValue = maxIntegerValue;
                pickerFraction.Value = fractionValue;
                var fractionEditText = FindInput(pickerFraction);
                fractionEditText.AddTextChangedListener(new NumberPickerTextWatcher(this, pickerFraction));

                mFractionPartView = pickerFraction;
                mInputPanel.AddView(pickerFraction);
            }

            if (!mUnitPrefix)
            {
                AddUnitView();
            }
        }

        /// <summary>
        /// Every fraction is allowed (0..99 for precision 2), except that the fraction of min is the
        /// lower bound while the integer wheel is at the integer part of min, and the fraction of
        /// max is the upper bound while it is at the integer part of max.
        /// </summary>
        private void FindMinAndMaxFractionPartView(out int min, out int max)
        {
            // Reads the live integer wheel, so it must be called after Initialize has added that
            // wheel. With min 1.25, max 3.50 and precision 2, wheel position 1 gives 25..99,
            // position 3 gives 0..50, and position 2 gives 0..99.
            int integerValue = mIntegerPartView.First().Value;
            min = integerValue == (int)mMin ? GetFractionValue(mMin, mPrecision) : 0;
            max = integerValue == (int)mMax ? GetFractionValue(mMax, mPrecision) : (int)Math.Pow(10, mPrecision) - 1;
        }

        /// <summary>
        /// Nothing is added for a null or empty symbol, and mTextUnit then stays null. UpdateUiUnit
        /// checks for that before it sets the text.
        /// </summary>
        private void AddUnitView()
        {
            if (!string.IsNullOrEmpty(mUnitSymbol))
            {
                var textView = new Android.Widget.TextView(this.Context);
                textView.SetTextColor(new Color(ContextCompat.GetColor(this.Context, Resource.Color.color10)));
                textView.Gravity = GravityFlags.CenterVertical;
                mTextUnit = textView;
                mInputPanel.AddView(textView, new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent));
            }
        }

        /// <summary>
        /// Returns the decimal digits scaled to an integer. For example, 3.46 with precision 1
        /// rounds 0.46 to 0.5 and returns 5. Rounding is done in decimal.
        /// </summary>
        private int GetFractionValue(decimal value, int precision)
        {
            // The cast to int truncates toward zero, so the fraction keeps the sign of the value.
            int intPart = (int)value;
            decimal decimalPart = Math.Round(value - intPart, precision);
            return (int)(decimalPart * (decimal)Math.Pow(10, precision));
        }

        /// <summary>
        /// Rebuilds Value from the wheels. Integer wheels combine as base-1000 groups, most
        /// significant first. With the single integer wheel that Initialize adds, the integer part
        /// is simply that wheel's value.
        /// </summary>
        private void UpdateValue()
        {
            decimal value = 0;
            foreach (var picker in mIntegerPartView)
            {
                value = value == 0 ? 0 : value * 1000;
                value += picker.Value;
            }

            if (mFractionPartView != null)
            {
                var integerPicker = mIntegerPartView.FirstOrDefault();

                if (integerPicker != null)
                {
                    int minFractionValue = 0;
                    int maxFractionValue = 0;
                    // If the integer wheel is at its maximum, the fraction wheel is forced to 0..0
                    // and no fraction is added. With max 3.50, moving to 3 gives Value 3.
                    if (integerPicker.MaxValue <= value)
                    {
                        mFractionPartView.MinValue = 0;
                        mFractionPartView.MaxValue = 0;
                    }
                    else
                    {
                        // Otherwise the range is recomputed for the current integer part before
                        // the fraction is read. The fraction is scaled back by 10^precision, so 1
                        // and 25 with precision 2 give 1.25.
                        FindMinAndMaxFractionPartView(out minFractionValue, out maxFractionValue);
                        mFractionPartView.MaxValue = maxFractionValue;
                        mFractionPartView.MinValue = minFractionValue;
                        value += (decimal)(mFractionPartView.Value / Math.Pow(10, mPrecision));
                    }
                }
            }
            Value = value;
        }

        /// <summary>
        /// Looks through the picker's children for its text input. It returns the first direct
        /// child that is an EditText, or null when there is none at this level.
        /// </summary>
        private EditText FindInput(ViewGroup np)
        {
            for (int i = 0; i < np.ChildCount; i++)
            {
                View child = np.GetChildAt(i);
                if (child is ViewGroup)
                {
                    FindInput((ViewGroup)child);
                }
                else if (child is EditText)
                {
                    return (EditText)child;
                }
            }
            return null;
        }
    }
}
