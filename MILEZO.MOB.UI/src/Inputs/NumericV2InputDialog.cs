/*
 * Shows a dialog for entering a decimal number between a minimum and a maximum. A unit symbol is
 * shown before or after the field, and the result is rounded to a set number of decimal places.
 * NewInstance stores the starting value, bounds, precision and unit in the fragment arguments.
 * OnCreate reads them back from either the saved state or the arguments, and OnCreateDialog
 * inflates the layout. OnResume pushes the state into the views and attaches handlers, which
 * OnPause removes. Each text change reparses and revalidates the value, and the positive button
 * reports the rounded value to the target fragment only while there is no error.
 */
using System;
using System.Globalization;
using Android.App;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.UI.Widget;
using AlertDialog = Android.Support.V7.App.AlertDialog;
using Button = MILEZO.MOB.UI.Widget.Button;
using EditText = MILEZO.MOB.UI.Widget.EditText;
using TextView = MILEZO.MOB.UI.Widget.TextView;
using Fragment = Android.Support.V4.App.DialogFragment;

namespace MILEZO.MOB.UI.Inputs
{
    /// <summary>
    /// The title, icon and button-text fields, the title and button argument keys, and
    /// RunOnUiThread all come from BaseDialogFragment.
    /// </summary>
    public class NumericV2InputDialog : BaseDialogFragment
    {
        /// <summary>
        /// These are the argument and saved-state keys. Values under PARAMS_VALUE, PARAMS_MIN and
        /// PARAMS_MAX are stored as invariant-culture strings, because Bundle has no decimal type.
        /// Each of those keys is left out entirely when its value is null.
        /// </summary>
        protected static readonly string PARAMS_POSITION = "Position";
        protected static readonly string PARAMS_MIN = "Min";
        protected static readonly string PARAMS_MAX = "Max";
        protected static readonly string PARAMS_PRECISION = "UnitPrecision";
        protected static readonly string PARAMS_UNIT_PREFIX = "UnitPrefix";
        protected static readonly string PARAMS_UNIT_SYMBOL = "UnitSymbol";

        protected static readonly string PARAMS_OLD_VALUE = "OldValue";
        protected static readonly string PARAMS_VALUE = "Value";

        /// <summary>
        /// Set from TargetFragment in OnCreate, so whoever opens the dialog must set a target
        /// fragment that implements INumericV2InputDialogListener.
        /// </summary>
        private INumericV2InputDialogListener mListener;
        private TextView mTitleTextView;
        private ImageView mTitleImage;

        private Button mButton1;
        private Button mButton2;
        private EditText mEditText;
        private TextView mTextPreUnit;
        private TextView mTextPostUnit;
        private TextView mTextError;

        /// <summary>
        /// ValidateValue treats a null bound as an error for every value. So unless both min and
        /// max were supplied, the positive button never reports a result.
        /// </summary>
        private decimal? mMin;
        private decimal? mMax;
        /// <summary>
        /// The number of decimal places used for rounding. NewInstance clamps negative input to
        /// zero.
        /// </summary>
        private int mPrecision;
        /// <summary>
        /// True shows the unit in mTextPreUnit, before the field; false shows it in mTextPostUnit,
        /// after the field.
        /// </summary>
        private bool mUnitPrefix;
        private string mUnitSymbol = String.Empty;
        private bool mHasError;

        /// <summary>
        /// A prefix for the content descriptions on the edit field and buttons. It must be set
        /// before OnCreateDialog runs, and it is not written to the saved instance state.
        /// </summary>
        public string ContentDescriptionId { get; set; }
        /// <summary>
        /// Holds the last value that parsed successfully. When the text fails to parse, Value keeps
        /// its previous number, so HasError, not Value, tells whether the field currently holds a
        /// valid number.
        /// </summary>
        public decimal? Value { get; private set; }
        /// <summary>
        /// The caller's index, passed back in both listener callbacks so the caller can tell which
        /// item the dialog was opened for.
        /// </summary>
        protected int Position { get; set; }

        /// <summary>
        /// The setter refreshes the error label only when the flag actually changes, not on every
        /// keystroke that keeps the same state.
        /// </summary>
        public bool HasError
        {
            get => mHasError;
            set
            {
                if (mHasError != value)
                {
                    mHasError = value;
                    UpdateUiError();
                }

            }
        }

        /// <summary>
        /// Each UpdateUi method posts its work to the UI thread. The work does nothing unless
        /// IsResumed is true when it runs, because the views are only found in OnCreateDialog.
        /// </summary>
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

        private void UpdateUiValue()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    // Nullable ToString gives an empty string when Value is null. A non-null value
                    // is formatted in the current culture.
                    mEditText.Text = Value.ToString();
                }
            });
        }

        private void UpdateUiTitleImageResource()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    // -1 means no icon. Setting the image to Gone hides it without leaving an
                    // empty space.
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
                if (IsResumed)
                {
                    // Both unit labels get the same text; UpdateUiUnitVisibility decides which of
                    // the two is visible.
                    mTextPreUnit.Text = mUnitSymbol;
                    mTextPostUnit.Text = mUnitSymbol;
                }
            });
        }

        private void UpdateUiUnitVisibility()
        {
            RunOnUiThread(() =>
            {
                if(IsResumed)
                {
                    if (mUnitPrefix)
                    {
                        mTextPreUnit.Visibility = ViewStates.Visible;
                        mTextPostUnit.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        mTextPreUnit.Visibility = ViewStates.Gone;
                        mTextPostUnit.Visibility = ViewStates.Visible;
                    }
                }
            });
        }

        private void UpdateUiError()
        {
            RunOnUiThread(() =>
            {
                if(IsResumed)
                {
                    mTextError.Visibility = mHasError ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        #region static factory method

        /// <summary>
        /// Creates an instance of this dialog.
        /// </summary>
        /// <param name="oldValue">Existing value to update. (if null, it will set min value)</param>
        /// <param name="min">minimum value</param>
        /// <param name="max">maximum value</param>
        /// <param name="precision">precision value</param>
        /// <param name="unitPrefix">is it prefix</param>
        /// <param name="unitSymbol">unit</param>
        /// <param name="position">dialog position</param>
        /// <param name="titleText">dialog title</param>
        /// <param name="positiveButtonText">positive button text</param>
        /// <param name="negativeButtonText">negative button text</param>
        /// <returns>Created dialog instance.</returns>
        public static NumericV2InputDialog NewInstance(decimal? oldValue, decimal? min, decimal? max, int precision, bool unitPrefix, string unitSymbol,int position, string titleText,
            string positiveButtonText, string negativeButtonText)
        {
            var dialog = new NumericV2InputDialog();

            // Clamping keeps decimal.Round from receiving a negative digit count, which it
            // rejects. For example, a precision of -2 becomes 0.
            precision = precision < 0 ? 0 : precision;

            // With oldValue 3.455 and precision 2, the start value is 3.46, since midpoints round
            // away from zero. With no oldValue, the start value is min, which is not rounded and
            // may itself be null.
            var value = oldValue.HasValue ? Round(oldValue.Value, precision) : min;

            var args = new Bundle();
            // A null start value leaves PARAMS_VALUE out of the arguments, and OnCreate then
            // leaves Value null.
            if (value != null)
            {
                // Invariant culture always writes "." as the decimal separator, so Decimal.Parse
                // in OnCreate reads back the same number whatever the device locale.
                args.PutString(PARAMS_VALUE, value.Value.ToString(CultureInfo.InvariantCulture));                
            }
            args.PutInt(PARAMS_POSITION, position);
            if (min != null)
            {
                args.PutString(PARAMS_MIN, min.Value.ToString(CultureInfo.InvariantCulture));
            }
            if (max != null)
            {
                args.PutString(PARAMS_MAX, max.Value.ToString(CultureInfo.InvariantCulture));
            }
            args.PutInt(PARAMS_PRECISION, precision);
            args.PutBoolean(PARAMS_UNIT_PREFIX, unitPrefix);
            args.PutString(PARAMS_UNIT_SYMBOL, unitSymbol);

            args.PutString(PARAMS_TITLE, titleText);
            args.PutString(PARAMS_POSITIVE_BUTTON_TEXT, positiveButtonText);
            args.PutString(PARAMS_NEGATIVE_BUTTON_TEXT, negativeButtonText);

            dialog.Arguments = args;

            return dialog;
        }

        #endregion

        #region override lifecycle

        /// <summary>
        /// On recreation, state is restored from the saved bundle; on first creation, it comes from
        /// the arguments. Both paths read the same keys, which are written by OnSaveInstanceState
        /// and NewInstance.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);


            // This is an explicit cast, so a target that does not implement the listener throws
            // InvalidCastException here. A missing target yields null, and the failure only
            // appears when a button is clicked.
            mListener = (INumericV2InputDialogListener)TargetFragment;

            if (savedInstanceState != null)
            {
                //get calue from saved state
                if (savedInstanceState.ContainsKey(PARAMS_VALUE))
                {
                    Value = Decimal.Parse(savedInstanceState.GetString(PARAMS_VALUE), CultureInfo.InvariantCulture);
                }

                //get position from saved state
                Position = savedInstanceState.GetInt(PARAMS_POSITION);

                //get min value from saved state
                if (savedInstanceState.ContainsKey(PARAMS_MIN))
                {
                    mMin = Decimal.Parse(savedInstanceState.GetString(PARAMS_MIN),
                        CultureInfo.InvariantCulture);
                }

                //get max value from saved state
                if (savedInstanceState.ContainsKey(PARAMS_MAX))
                {
                    mMax = Decimal.Parse(savedInstanceState.GetString(PARAMS_MAX),
                        CultureInfo.InvariantCulture);
                }

                //get precision from saved state
                mPrecision = savedInstanceState.GetInt(PARAMS_PRECISION);

                //get unit prefix from saved state
                mUnitPrefix = savedInstanceState.GetBoolean(PARAMS_UNIT_PREFIX);

                //get unit symbol from saved state
                mUnitSymbol = savedInstanceState.GetString(PARAMS_UNIT_SYMBOL);

            }
            else
            {
                //get calue from arguments
                if (Arguments.ContainsKey(PARAMS_VALUE))
                {
                    Value = Decimal.Parse(Arguments.GetString(PARAMS_VALUE),
                        CultureInfo.InvariantCulture);
                }

                //get position from arguments
                Position = Arguments.GetInt(PARAMS_POSITION);

                //get min value from arguments
                if (Arguments.ContainsKey(PARAMS_MIN))
                {
                    mMin = Decimal.Parse(Arguments.GetString(PARAMS_MIN),
                        CultureInfo.InvariantCulture);
                }

                //get max value from arguments
                if (Arguments.ContainsKey(PARAMS_MAX))
                {
                    mMax = Decimal.Parse(Arguments.GetString(PARAMS_MAX),
                        CultureInfo.InvariantCulture);
                }

                //get precision from arguments
                mPrecision = Arguments.GetInt(PARAMS_PRECISION);

                //get unit prefix from arguments
                mUnitPrefix = Arguments.GetBoolean(PARAMS_UNIT_PREFIX);

                //get unit symbol from arguments
                mUnitSymbol = Arguments.GetString(PARAMS_UNIT_SYMBOL);
            }
        }

        /// <summary>
        /// Writes every field that OnCreate restores, so the last valid typed value survives
        /// recreation. Null decimals are left out, which brings them back as null.
        /// </summary>
        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            if (Value != null)
            {
                outState.PutString(PARAMS_VALUE, Value.Value.ToString(CultureInfo.InvariantCulture));
            }

            outState.PutInt(PARAMS_POSITION, Position);

            if (mMin != null)
            {
                outState.PutString(PARAMS_MIN, mMin.Value.ToString(CultureInfo.InvariantCulture));
            }

            if (mMax != null)
            {
                outState.PutString(PARAMS_MAX, mMax.Value.ToString(CultureInfo.InvariantCulture));
            }

            outState.PutInt(PARAMS_PRECISION, mPrecision);

            outState.PutBoolean(PARAMS_UNIT_PREFIX, mUnitPrefix);

            outState.PutString(PARAMS_UNIT_SYMBOL, mUnitSymbol);

        }

        /// <summary>
        /// The buttons belong to the custom layout rather than the builder, so a click does not
        /// close the dialog on its own. Button1_Click dismisses the dialog only when the value is
        /// valid.
        /// </summary>
        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var builder = new AlertDialog.Builder(Activity);

            View view = LayoutInflater.FromContext(Activity)
                .Inflate(Resource.Layout.inputdialog_numericv2, null);

            // Title Area
            mTitleImage = view.FindViewById<ImageView>(Resource.Id.InputDialog_NumericV2_Icon);
            mTitleTextView = view.FindViewById<TextView>(Resource.Id.InputDialog_NumericV2_Title);

            // Edit Area
            mEditText = view.FindViewById<EditText>(Resource.Id.InputDialog_NumericV2_EditText);
            mTextPreUnit = view.FindViewById<TextView>(Resource.Id.InputDialog_NumericV2_PreUnit);
            mTextPostUnit = view.FindViewById<TextView>(Resource.Id.InputDialog_NumericV2_PostUnit);

            // Error Area
            mTextError = view.FindViewById<TextView>(Resource.Id.InputDialog_NumericV2_Error);
            // The error text is set only once. UpdateUiError only toggles its visibility.
            mTextError.Text = Strings.NumericInput_InvalidInput;

            // Button Area
            mButton1 = view.FindViewById<Button>(Resource.Id.InputDialog_NumericV2_Button1);
            mButton2 = view.FindViewById<Button>(Resource.Id.InputDialog_NumericV2_Button2);

            #region buttons
            // A button is shown only when its text was given, either as a string or as a resource
            // id. A resource id of -1 means none was given, and with no text the button is hidden.
            if (mPositiveButtonText != null 
                || mPositiveButtonTextResId != -1)
            {
                mButton1.Text = GetPositiveText(Activity);
                mButton1.Visibility = ViewStates.Visible;
            }
            else
            {
                mButton1.Visibility = ViewStates.Gone;
            }

            if (mNegativeButtonText != null 
                || mNegativeButtonTextResId != -1)
            {
                mButton2.Text = GetNegativeText(Activity);
                mButton2.Visibility = ViewStates.Visible;
            }
            else
            {
                mButton2.Visibility = ViewStates.Gone;
            }
            #endregion

            builder.SetView(view);

            AlertDialog alertDialog = builder.Create();
            
            // StateVisible asks the window to open the soft keyboard when the dialog appears.
            alertDialog.Window.SetSoftInputMode(SoftInput.StateVisible);

            // Must run after the views are found above, because it writes to mEditText and both
            // buttons.
            SetContentDescriptionId();

            return alertDialog;
        }

        /// <summary>
        /// Handlers are attached here and removed in OnPause, so each resume attaches them exactly
        /// once.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();

            UpdateUiTitleText();
            UpdateUiTitleImageResource();
            UpdateUiValue();
            UpdateUiUnit();
            UpdateUiUnitVisibility();
            UpdateUiError();

            // Validating the initial or restored value means a missing or out-of-range start shows
            // the error before any typing. It also blocks the positive button until the input is
            // valid.
            ValidateValue();

            mButton1.Click += Button1_Click;
            mButton2.Click += Button2_Click;
            mEditText.TextChanged += HandleOnTextChanged;

            mEditText.RequestFocus();

            // Selecting all the text lets the first keystroke replace the starting value.
            mEditText.SelectAll();
        }

        public override void OnPause()
        {
            base.OnPause();

            mButton1.Click -= Button1_Click;
            mButton2.Click -= Button2_Click;
            mEditText.TextChanged -= HandleOnTextChanged;
        }

        #endregion

        #region pass event to activity
        /// <summary>
        /// Empty or non-numeric text sets the error and leaves Value unchanged. Parsed text is
        /// range-checked; for example, "12.5" with bounds 0 and 10 parses but is flagged as out of
        /// range.
        /// </summary>
        private void HandleOnTextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            decimal temp;
            if (Decimal.TryParse(e.Text.ToString(), out temp))
            {
                Value = temp;
                ValidateValue();
            }
            else
            {
                HasError = true;
            }
        }

        /// <summary>
        /// An error is set when Value or either bound is null, or when Value lies outside the
        /// inclusive range. For example, bounds 0 and 10 accept both 0 and 10 but reject 10.01.
        /// </summary>
        private void ValidateValue()
        {
            if (Value == null 
                || mMin == null 
                || mMax == null)
            {
                HasError = true;
            }
            else if (Value < mMin 
                     || Value > mMax)
            {
                HasError = true;
            }
            else
            {
                HasError = false;
            }
        }

        /// <summary>
        /// Midpoints round away from zero: 2.345 to 2 places gives 2.35, and -2.345 gives -2.35.
        /// </summary>
        private static decimal Round(decimal value, int precision)
        {
            return decimal.Round(value, precision, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Does nothing while HasError is true. HasError is false only after ValidateValue has seen
        /// a non-null Value, so the cast below has a value. Typed input is rounded before it is
        /// sent; for example, 3.14159 with precision 2 sends 3.14.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            if (!HasError)
            {
                //re-round
                Value = Round((decimal)Value,mPrecision);

                //send callback
                mListener.NumericV2InputDialogPositiveClick(Position, (decimal)Value);
                Dismiss();
            }
        }

        /// <summary>
        /// Cancel reports only the position, without a value, and closes the dialog whether or not
        /// an error is shown.
        /// </summary>
        private void Button2_Click(object sender, EventArgs e)
        {
            mListener.NumericV2InputDialogNegativeClick(Position);
            Dismiss();
        }
        #endregion

        /// <summary>
        /// With ContentDescriptionId "weight", the descriptions become "weight.input", "weight.ok"
        /// and "weight.cancel". A null id produces ".input", ".ok" and ".cancel".
        /// </summary>
        private void SetContentDescriptionId()
        {
            mEditText.ContentDescription = $"{ContentDescriptionId}.{"input"}";

            mButton1.ContentDescription = $"{ContentDescriptionId}.{"ok"}";
            mButton2.ContentDescription = $"{ContentDescriptionId}.{"cancel"}";
        }
    }
}
