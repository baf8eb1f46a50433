/*
 * Wraps an EditText between a left and a right ImageView inside an inflated layout, and colors the
 * text and both icons according to an EditableState. Every constructor first inflates the layout
 * and wires the child events in Initialize. The constructors that take an attribute set then load
 * colors, icons, sizes and margins from a TypedArray and paint once. Every write to EditTextState
 * goes through its setter, which repaints, so focus changes, SetValid, Enabled and state restore
 * all end in a repaint. Text edits mark the field dirty by comparing against mOldText, and a dirty
 * field keeps its current state when focus leaves.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Debug=System.Diagnostics.Debug;

namespace MILEZO.MOB.UI.Widget
{
    public class MILEZOEditText : RelativeLayout
    {
        /// <summary>
        /// Set once the text differs from mOldText, either through the Text setter or a text-change
        /// event. Nothing here sets it back to false except restoring saved state, so after the
        /// first edit a focus loss no longer resets the state to Normal.
        /// </summary>
        public bool IsTextDirty { get; protected set; }
        /// <summary>
        /// Baseline that the text-change handler compares against. It is refreshed from the
        /// EditText on every focus loss and by the Text setter.
        /// </summary>
        private string mOldText = string.Empty;
        /// <summary>
        /// Holds 2 while the EditText has focus and 1 otherwise; it is saved and restored with the
        /// instance state.
        /// </summary>
        private int mLineHeight = 1;

        private const int PAINT_STROKE_WIDTH = 1;

        protected RelativeLayout mLayout;
        protected ImageView mLeftIcon;
        protected ImageView mRightIcon;
        protected EditText mEditText;

        protected Color mErrorTextColor;
        protected Color mNormalTextColor;
        protected Color mFocusTextColor;
        protected Color mValidTextColor;
        protected Color mInvalidTextColor;
        protected Color mDisabledTextColor;
        protected int mEnabledLeftIconSrc;
        protected int mDisabledLeftIconSrc;
        protected int mRightIconSrc;

        protected Color mNormalLeftIconTint;
        protected Color mFocusLeftIconTint;
        protected Color mValidLeftIconTint;
        protected Color mInvalidLeftIconTint;
        protected Color mDisabledLeftIconTint;

        protected Color mNormalRightIconTint;
        protected Color mFocusRightIconTint;
        protected Color mValidRightIconTint;
        protected Color mInvalidRightIconTint;
        protected Color mDisabledRightIconTint;

        /// <summary>
        /// State held just before the widget was disabled, which Enabled returns to when set back
        /// to true. Until a first disable it holds the enum's default value.
        /// </summary>
        private EditableState mPreviousEnabledEditTextState;
        private EditableState mEditTextState;
        /// <summary>
        /// Every write repaints, so assigning the same state again still refreshes the colors and
        /// icons.
        /// </summary>
        EditableState EditTextState
        {
            get { return mEditTextState; }
            set
            {
                mEditTextState = value;
                UpdateUiBasedOnState();
            }
        }

        public event EventHandler<View.FocusChangeEventArgs> FocusChanged;
        public event EventHandler<TextChangedEventArgs> TextChanged;

        /// <summary>
        /// Reports enabled from the state, not from base.Enabled. Example: state Valid, set false,
        /// so the previous state becomes Valid and the state becomes Disabled; set true, and the
        /// state returns to Valid.
        /// </summary>
        public override bool Enabled
        {
            get { return !(EditTextState == EditableState.Disabled); }
            set
            {
                base.Enabled = value;
                mEditText.Enabled = value;
                // Records the outgoing state only when leaving a non-Disabled state, so disabling
                // twice does not overwrite the remembered state with Disabled.
                if (!mEditText.Enabled && EditTextState != EditableState.Disabled)
                {
                    mPreviousEnabledEditTextState = EditTextState;
                }
                // Re-enabling a disabled widget returns to the state held before disabling; an
                // enabled widget keeps its own state.
                EditTextState = value ? (EditTextState == EditableState.Disabled ? mPreviousEnabledEditTextState : EditTextState) : EditableState.Disabled;
                UpdateUiBasedOnState();
            }
        }

        public bool IsValid
        {
            get { return EditTextState == EditableState.Valid; }
        }

        public string Text
        {
            get { return mEditText.Text; }
            set
            {
                // Null or unchanged text is ignored. mOldText is set before the EditText raises
                // its change event, so the handler sees no difference; IsTextDirty is still set
                // here, so a programmatic value counts as an edit.
                if ( value != null && mEditText.Text != value )
                {
                    mOldText = value;
                    mEditText.Text = value;
                    IsTextDirty = true;
                }
            }
        }

        public string Hint
        {
            get { return mEditText.Hint; }
            set { mEditText.Hint = value; }
        }

        public InputTypes InputType
        {
            get { return mEditText.InputType; }
            set { mEditText.InputType = value; }
        }

        public bool SingleLine
        {
            set { mEditText.SetSingleLine(value); }
        }

        public int MaxLines
        {
            get { return mEditText.MaxLines; }
            set { mEditText.SetMaxLines(value); }
        }

        /// <summary>
        /// The runtime uses this constructor to wrap an existing Java object; it inflates and wires
        /// the children but reads no styled attributes.
        /// </summary>
        protected MILEZOEditText (IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Initialize(Context);
        }

        /// <summary>
        /// Reads no attributes, so every color and icon field keeps its default value until it is
        /// assigned.
        /// </summary>
        public MILEZOEditText(Context context) : base(context)
        {
            Initialize(context);
        }

        public MILEZOEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize(context);

            // Looks up attributes in XML first, then the theme's appMILEZOEditTextStyle, then
            // the MILEZOEditText style as the fallback.
            var typeArray = context.Theme.ObtainStyledAttributes(
                attrs,
                Resource.Styleable.AppMILEZOEditTextStyle,
                Resource.Attribute.appMILEZOEditTextStyle,
                Resource.Style.MILEZOEditText);

            UpdateControlFromStyledAttributes(typeArray);

            typeArray.Recycle();
        }

        /// <summary>
        /// Takes its defaults only from the given style attribute, with no fallback style resource.
        /// </summary>
        public MILEZOEditText(Context context, IAttributeSet attrs, int defStyleAttrs) : base(context, attrs, defStyleAttrs)
        {
            Initialize(context);

            var typeArray = context.Theme.ObtainStyledAttributes(
                attrs,
                Resource.Styleable.AppMILEZOEditTextStyle,
                defStyleAttrs,
                0);

            UpdateControlFromStyledAttributes(typeArray);

            typeArray.Recycle();
        }

        public MILEZOEditText(Context context, IAttributeSet attrs, int defStyleAttrs, int defStyleRes) : base(context, attrs, defStyleAttrs, defStyleRes)
        {
            Initialize(context);

            var typeArray = context.Theme.ObtainStyledAttributes(
                attrs,
                Resource.Styleable.AppMILEZOEditTextStyle,
                defStyleAttrs,
                defStyleRes);

            UpdateControlFromStyledAttributes(typeArray);

            typeArray.Recycle();
        }

        /// <summary>
        /// Wraps the base state, the inner EditText's text, hint and focus, and this widget's own
        /// fields in one Bundle. OnRestoreInstanceState reads the same keys back, so a key renamed
        /// here must be renamed there too.
        /// </summary>
        protected override IParcelable OnSaveInstanceState()
        {
            var bundle = new Bundle();

            bundle.PutParcelable("InstanceState", base.OnSaveInstanceState());
            bundle.PutString("EditText", mEditText.Text);
            bundle.PutString("HintEditText", mEditText.Hint);
            bundle.PutBoolean("IsFocused", mEditText.IsFocused);
            bundle.PutString("OldText", mOldText);
            bundle.PutInt("LineHeight", mLineHeight);
            bundle.PutBoolean("IsTextDirty", IsTextDirty);
            bundle.PutInt("EditTextState", (int)EditTextState);
            bundle.PutInt("mPreviousEnabledEditTextState", (int)mPreviousEnabledEditTextState);

            return bundle;
        }

        /// <summary>
        /// Only a Bundle carries this widget's fields; any other parcelable goes to the base
        /// unchanged.
        /// </summary>
        protected override void OnRestoreInstanceState(IParcelable state)
        {
            if (state is Bundle)
            {
                var bundle = (Bundle)state;

                mEditText.Text = bundle.GetString("EditText");
                mEditText.Hint = bundle.GetString("HintEditText");

                if (bundle.GetBoolean("IsFocused"))
                {
                    mEditText.RequestFocus();
                }

                // These assignments come after the text and focus calls, whose handlers change
                // mOldText, mLineHeight, IsTextDirty and the state, so the saved values win. The
                // state setter repaints before mPreviousEnabledEditTextState is restored.
                mOldText = bundle.GetString("OldText");
                mLineHeight = bundle.GetInt("LineHeight");
                IsTextDirty = bundle.GetBoolean("IsTextDirty");
                EditTextState = (EditableState)bundle.GetInt("EditTextState");
                mPreviousEnabledEditTextState = (EditableState)bundle.GetInt("mPreviousEnabledEditTextState");

                base.OnRestoreInstanceState((IParcelable)bundle.GetParcelable("InstanceState"));
                return;
            }

            base.OnRestoreInstanceState(state);
        }

        public void SetMaxLength(int maxLength)
        {
            mEditText.SetMaxLength(maxLength);
        }

        /// <summary>
        /// Ignored while disabled, so a validation result never replaces the Disabled look. The
        /// next focus gain replaces Valid or Invalid with Focus. A focus loss replaces them with
        /// Normal only if the text is not dirty.
        /// </summary>
        public void SetValid(bool isValid)
        {
            if (EditTextState != EditableState.Disabled)
            {
                EditTextState = isValid ? EditableState.Valid : EditableState.Invalid;
            }
        }

        /// <summary>
        /// Gives each child a description built from the prefix: for example, "login" yields
        /// "login.lefticon", "login.input" and "login.righticon".
        /// </summary>
        public void SetContentDescription(string suffix)
        {
            mLeftIcon.ContentDescription = string.Format("{0}.{1}", suffix, "lefticon");
            mEditText.ContentDescription = string.Format("{0}.{1}", suffix, "input");
            mRightIcon.ContentDescription = string.Format("{0}.{1}", suffix, "righticon");
        }

        /// <summary>
        /// Reads every styled attribute and ends with a repaint, so the newly loaded colors show at
        /// once. Color attributes missing from the array come back as 0.
        /// </summary>
        private void UpdateControlFromStyledAttributes(TypedArray typeArray)
        {
            var textStyle = (TextStyle)typeArray.GetInt(Resource.Styleable.AppMILEZOEditTextStyle_textStyle, 0);
            mEditText.Typeface = TypefaceHelper.GetTypeFace(Context.Assets, "opensans", textStyle);

            // Setting the text raises the change handler while mOldText is still empty, so a
            // non-empty text attribute such as "abc" marks the field dirty from creation.
            mEditText.Text = typeArray.GetString(Resource.Styleable.AppMILEZOEditTextStyle_text);
            mEditText.Hint = typeArray.GetString(Resource.Styleable.AppMILEZOEditTextStyle_hint);
            mEditText.SetSingleLine(typeArray.GetBoolean(Resource.Styleable.AppMILEZOEditTextStyle_singleLine, false));
            
            // A result of -1 means the attribute is absent, and then no filter is installed. When
            // a length is present, SetFilters replaces any filters already on the EditText.
            var maxLength = typeArray.GetInt(Resource.Styleable.AppMILEZOEditTextStyle_maxLength, -1);
            if (maxLength != -1)
            {
                mEditText.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(maxLength) });
            }

            var maxLines = typeArray.GetInt(Resource.Styleable.AppMILEZOEditTextStyle_maxLines, -1);
            if ( maxLines != -1 )
            {
                mEditText.SetMaxLines(maxLines);
            }

            // A resource id of 0 means that no icon was given.
            mEnabledLeftIconSrc = typeArray.GetResourceId(Resource.Styleable.AppMILEZOEditTextStyle_enabledLeftIconSrc, 0);
            mDisabledLeftIconSrc = typeArray.GetResourceId(Resource.Styleable.AppMILEZOEditTextStyle_disabledLeftIconSrc, 0);
            mRightIconSrc = typeArray.GetResourceId(Resource.Styleable.AppMILEZOEditTextStyle_rightIconSrc, 0);
            
            var hintTextColor = typeArray.GetColor(Resource.Styleable.AppMILEZOEditTextStyle_hintTextColor, 0);
            mEditText.SetHintTextColor(hintTextColor);

            mErrorTextColor = typeArray.GetColor(Resource.Styleable.AppMILEZOEditTextStyle_errorTextColor, 0);

            mNormalTextColor = typeArray.GetColor(Resource.Styleable.AppMILEZOEditTextStyle_normalTextColor, 0);
            mFocusTextColor = typeArray.GetColor(Resource.Styleable.AppMILEZOEditTextStyle_focusTextColor, 0);
            mValidTextColor = typeArray.GetColor(Resource.Styleable.AppMILEZOEditTextStyle_validTextColor, 0);
            mInvalidTextColor = typeArray.GetColor(Resource.Styleable.AppMILEZOEditTextStyle_invalidTextColor, 0);
            mDisabledTextColor = typeArray.GetColor(Resource.Styleable.AppMILEZOEditTextStyle_disabledTextColor, 0);

            mNormalLeftIconTint = typeArray.GetColor(Resource.Styleable.AppMILEZOEditTextStyle_normalLeftIconTint, 0);
            mFocusLeftIconTint = typeArray.GetColor(Resource.Styleable.AppMILEZOEditTextStyle_focusLeftIconTint, 0);
            mValidLeftIconTint = typeArray.GetColor(Resource.Styleable.AppMILEZOEditTextStyle_validLeftIconTint, 0);
            mInvalidLeftIconTint = typeArray.GetColor(Resource.Styleable.AppMILEZOEditTextStyle_invalidLeftIconTint, 0);
            mDisabledLeftIconTint = typeArray.GetColor(Resource.Styleable.AppMILEZOEditTextStyle_disabledLeftIconTint, 0);

            mNormalRightIconTint = typeArray.GetColor(Resource.Styleable.AppMILEZOEditTextStyle_normalRightIconTint, 0);
            mFocusRightIconTint = typeArray.GetColor(Resource.Styleable.AppMILEZOEditTextStyle_focusRightIconTint, 0);
            mValidRightIconTint = typeArray.GetColor(Resource.Styleable.AppMILEZOEditTextStyle_validRightIconTint, 0);
            mInvalidRightIconTint = typeArray.GetColor(Resource.Styleable.AppMILEZOEditTextStyle_invalidRightIconTint, 0);
            mDisabledRightIconTint = typeArray.GetColor(Resource.Styleable.AppMILEZOEditTextStyle_disabledRightIconTint, 0);

            // The left icon is hidden only when neither the enabled nor the disabled source was
            // set; either one keeps it visible.
            if ( mEnabledLeftIconSrc == 0 && mDisabledLeftIconSrc == 0 )
            {
                mLeftIcon.Visibility = ViewStates.Gone;
            }
            else
            {
                mLeftIcon.Visibility = ViewStates.Visible;
            }

            // Dimensions come back in pixels and are truncated to int. The margins go on the inner
            // layout's parameters, which must be RelativeLayout.LayoutParams for the cast to
            // succeed.
            var leftMargin = (int)typeArray.GetDimension(Resource.Styleable.AppMILEZOEditTextStyle_marginLeft, 0);
            var rightMargin = (int)typeArray.GetDimension(Resource.Styleable.AppMILEZOEditTextStyle_marginRight, 0);
            var topMargin = (int)typeArray.GetDimension(Resource.Styleable.AppMILEZOEditTextStyle_marginTop, 0);
            var bottomMargin = (int)typeArray.GetDimension(Resource.Styleable.AppMILEZOEditTextStyle_marginBottom, 0);
            var layoutParams = (RelativeLayout.LayoutParams)mLayout.LayoutParameters;
                layoutParams.SetMargins(leftMargin, topMargin, rightMargin, bottomMargin);
            mLayout.LayoutParameters = layoutParams;

            // Missing size attributes fall back to -1; a missing max size is not passed on, so the
            // EditText keeps its uncapped default.
            var minHeight = (int)typeArray.GetDimension(Resource.Styleable.AppMILEZOEditTextStyle_editTextMinHeight, -1);
            var minWidth = (int)typeArray.GetDimension(Resource.Styleable.AppMILEZOEditTextStyle_editTextMinWidth, -1);
            var maxHeight = (int)typeArray.GetDimension(Resource.Styleable.AppMILEZOEditTextStyle_editTextMaxHeight, -1);
            var maxWidth = (int)typeArray.GetDimension(Resource.Styleable.AppMILEZOEditTextStyle_editTextMaxWidth, -1);
            mEditText.SetMinimumHeight(minHeight);
            mEditText.SetMinimumWidth(minWidth);
            if (maxHeight != -1) mEditText.SetMaxHeight(maxHeight);
            if (maxWidth != -1) mEditText.SetMaxWidth(maxWidth);

            UpdateUiBasedOnState();
        }

        /// <summary>
        /// On focus gain, the right icon is shown and the state becomes Focus. On focus loss, the
        /// icon is hidden and mOldText takes the current text. The state returns to Normal only for
        /// untouched text, so a dirty field keeps Focus, or whatever SetValid set since.
        /// Subscribers are told after the widget has updated itself.
        /// </summary>
        protected virtual void HandleEditTextOnFocusChanged(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                mLineHeight = 2;

                mRightIcon.Visibility = ViewStates.Visible;

                EditTextState = EditableState.Focus;
            }
            else
            {
                mLineHeight = 1;

                mRightIcon.Visibility = ViewStates.Gone;

                if (!IsTextDirty)
                {
                    EditTextState = EditableState.Normal;
                }
                mOldText = mEditText.Text;
            }

            FocusChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Compares against mOldText and never clears the flag. Example: with mOldText "ab", typing
        /// "abc" sets the flag, and deleting back to "ab" leaves it set.
        /// </summary>
        protected virtual void HandleEditTextOnTextChanged(object sender, TextChangedEventArgs e)
        {
            var text = e.Text.ToString();

            if ( mOldText != text )
            {
                IsTextDirty = true;
            }
            
            TextChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Clears the text only when the finger lifts. Clearing raises the text-change handler,
        /// which marks the field dirty unless mOldText is already empty.
        /// </summary>
        protected virtual void HandleOnRightIconTouched(object sender, View.TouchEventArgs e)
        {
            var action = e.Event.Action;
            if ( action == MotionEventActions.Up )
            {
                mEditText.Text = string.Empty;
            }
        }

        /// <summary>
        /// Must run before any member touches the child views, which is why every constructor calls
        /// it first. The EditText is found by tag and the other views by id, so the layout must
        /// provide both.
        /// </summary>
        private void Initialize(Context context)
        {
            Inflate(context, Resource.Layout.widget_edittext, this);

            mLayout = FindViewById<RelativeLayout>(Resource.Id.fbpedittext_layout);

            mLeftIcon = FindViewById<ImageView>(Resource.Id.fbpedittext_imgleft);

            mEditText = (EditText)FindViewWithTag("fbpedittext_edittext");
            mEditText.FocusChange += HandleEditTextOnFocusChanged;
            mEditText.TextChanged += HandleEditTextOnTextChanged;

            mRightIcon = FindViewById<ImageView>(Resource.Id.fbpedittext_imgright);
            // An alpha of 100 out of 255 dims the right icon.
            mRightIcon.ImageAlpha = 100;
            mRightIcon.Touch += HandleOnRightIconTouched;
        }
        
        /// <summary>
        /// Picks the tint and text colors for the current state; a value outside the five cases
        /// leaves the colors unchanged. The icon images are set on every call, and the left icon
        /// always uses the enabled source, including in Disabled.
        /// </summary>
        private void UpdateUiBasedOnState()
        {
            switch (EditTextState)
            {
                case EditableState.Normal:
                    mLeftIcon.SetColorFilter(mNormalLeftIconTint);
                    mRightIcon.SetColorFilter(mNormalRightIconTint);
                    mEditText.SetTextColor(mNormalTextColor);
                    break;
                case EditableState.Focus:
                    mLeftIcon.SetColorFilter(mFocusLeftIconTint);
                    mRightIcon.SetColorFilter(mFocusRightIconTint);
                    mEditText.SetTextColor(mFocusTextColor);
                    break;
                case EditableState.Valid:
                    mLeftIcon.SetColorFilter(mValidLeftIconTint);
                    mRightIcon.SetColorFilter(mValidRightIconTint);
                    mEditText.SetTextColor(mValidTextColor);
                    break;
                case EditableState.Invalid:
                    mLeftIcon.SetColorFilter(mInvalidLeftIconTint);
                    mRightIcon.SetColorFilter(mInvalidRightIconTint);
                    mEditText.SetTextColor(mInvalidTextColor);
                    break;
                case EditableState.Disabled:
                    mLeftIcon.SetColorFilter(mDisabledLeftIconTint);
                    mRightIcon.SetColorFilter(mDisabledRightIconTint);
                    mEditText.SetTextColor(mDisabledTextColor);
                    break;
            }

            mLeftIcon.SetImageResource(mEnabledLeftIconSrc);
            mRightIcon.SetImageResource(mRightIconSrc);
        }
    }
}
