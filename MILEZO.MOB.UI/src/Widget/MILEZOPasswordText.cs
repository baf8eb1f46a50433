/*
 * Turns the base edit widget into a password field whose right icon stays visible and, while
 * pressed, shows the text unmasked. Pressing the icon removes the password transformation, and
 * release or cancel restores it. While the icon is held, text-change events bypass the base
 * handler.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace MILEZO.MOB.UI.Widget
{
    public class MILEZOPasswordText : MILEZOEditText
    {
        /// <summary>
        /// True between the Down and the Up or Cancel of a touch on the right icon.
        /// </summary>
        private bool mIsIconClicking;

        protected MILEZOPasswordText (IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public MILEZOPasswordText (Context context) : base(context)
        {
        }

        public MILEZOPasswordText (Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public MILEZOPasswordText (Context context, IAttributeSet attrs, int defStyleAttrs) : base(context, attrs, defStyleAttrs)
        {
        }

        public MILEZOPasswordText (Context context, IAttributeSet attrs, int defStyleAttrs, int defStyleRes) : base(context, attrs, defStyleAttrs, defStyleRes)
        {
        }
        
        /// <summary>
        /// Runs the base first, which hides the right icon on focus loss, then shows it again so it
        /// stays visible whatever the focus.
        /// </summary>
        protected override void HandleEditTextOnFocusChanged(object sender, View.FocusChangeEventArgs e)
        {
            base.HandleEditTextOnFocusChanged(sender, e);

            mRightIcon.Visibility = ViewStates.Visible;
        }
        /// <summary>
        /// While the icon is held, neither IsTextDirty nor TextChanged subscribers see text
        /// changes.
        /// </summary>
        protected override void HandleEditTextOnTextChanged(object sender, TextChangedEventArgs e)
        {
            if (!mIsIconClicking)
            {
                base.HandleEditTextOnTextChanged(sender, e);
            }
        }
        /// <summary>
        /// Replaces the base clear-on-release action with press-to-reveal: Down unmasks the text at
        /// full icon alpha, and Up or Cancel masks it again at alpha 100.
        /// </summary>
        protected override void HandleOnRightIconTouched(object sender, View.TouchEventArgs e)
        {
            switch (e.Event.Action)
            {
                case MotionEventActions.Down:
                    mIsIconClicking = true;
                    mEditText.TransformationMethod = null;
                    mRightIcon.ImageAlpha = 255;
                    break;
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    // The reveal ends on Up or Cancel.
                    mEditText.TransformationMethod = PasswordTransformationMethod.Instance;
                    mRightIcon.ImageAlpha = 100;
                    mIsIconClicking = false;
                    break;
            }

            // Puts the cursor after the last character whenever the field has focus.
            if ( mEditText.IsFocused )
            {
                mEditText.SetSelection(mEditText.Text.Length);
            }
        }
        /// <summary>
        /// Runs after XML inflation, so it overrides any input type or right-icon visibility set
        /// during construction.
        /// </summary>
        protected override void OnFinishInflate()
        {
            base.OnFinishInflate();
            mEditText.InputType = InputTypes.ClassText | InputTypes.TextVariationPassword;
            mRightIcon.Visibility = ViewStates.Visible;
        }
    }
}
