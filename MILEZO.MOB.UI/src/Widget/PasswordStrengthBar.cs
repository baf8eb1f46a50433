/*
 * Shows a password score as five colored bars found in an inflated layout. SetPasswordScore stores
 * the score and repaints. Each bar whose list index is at or below the score's integer value gets
 * the on color, and the rest get the off color. The constructors that take attributes read both
 * colors, with numeric fallbacks, and paint once. The score is saved and restored with the
 * instance state.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MILEZO.Shared.Core.Validator;

namespace MILEZO.MOB.UI.Widget
{
    public class PasswordStrengthBar : LinearLayout
    {
        private PasswordScore mPasswordScore;
        /// <summary>
        /// Holds bar1 to bar5 in that order; the list index of each bar is what gets compared to
        /// the score.
        /// </summary>
        private List<View> mStrengthBars = new List<View>();
        /// <summary>
        /// Raw color ints, wrapped in Color only at paint time.
        /// </summary>
        private int mOffBarColor;
        private int mOnBarColor;

        protected PasswordStrengthBar (IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Initialize(Context);
        }
        public PasswordStrengthBar(Context context) : base(context)
        {
            Initialize(context);
        }
        public PasswordStrengthBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize(context);

            var a = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.AppPasswordStrengthBarStyle, Resource.Attribute.appPasswordStrengthBarStyle, Resource.Style.PasswordStrengthBarStyle);
            UpdateControlFromStyledAttributes(a);
            a.Recycle();
        }

        public PasswordStrengthBar(Context context, IAttributeSet attrs, int defStyleAttrs) : base(context, attrs, defStyleAttrs)
        {
            Initialize(context);

            var a = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.AppPasswordStrengthBarStyle, defStyleAttrs, 0);
            UpdateControlFromStyledAttributes(a);
            a.Recycle();
        }

        public PasswordStrengthBar(Context context, IAttributeSet attrs, int defStyleAttrs, int defStyleRes) : base(context, attrs, defStyleAttrs, defStyleRes)
        {
            Initialize(context);

            var a = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.AppPasswordStrengthBarStyle, defStyleAttrs, defStyleRes);
            UpdateControlFromStyledAttributes(a);
            a.Recycle();
        }

        /// <summary>
        /// The key written here must match the one that OnRestoreInstanceState reads.
        /// </summary>
        protected override IParcelable OnSaveInstanceState()
        {
            var bundle = new Bundle();

            bundle.PutParcelable("InstanceState", base.OnSaveInstanceState());
            bundle.PutInt("mPasswordScore", (int)mPasswordScore);

            return bundle;
        }

        protected override void OnRestoreInstanceState(IParcelable state)
        {
            if (state is Bundle)
            {
                var bundle = (Bundle)state;

                base.OnRestoreInstanceState((IParcelable)bundle.GetParcelable("InstanceState"));

                mPasswordScore = (PasswordScore)bundle.GetInt("mPasswordScore");

                return;
            }

            base.OnRestoreInstanceState(state);
        }

        public void SetPasswordScore(PasswordScore score)
        {
            mPasswordScore = score;
            
            UpdateUiPasswordStrengthBar();
        }

        private void Initialize(Context context)
        {
            Inflate(context, Resource.Layout.widget_passwordstrengthbar, this);
                
            // Cleared first so the list holds exactly the five bars even if this runs again.
            mStrengthBars.Clear();

            var bar1 = FindViewById<View>(Resource.Id.passwordstrengthbar_bar1);
            mStrengthBars.Add(bar1);
            var bar2 = FindViewById<View>(Resource.Id.passwordstrengthbar_bar2);
            mStrengthBars.Add(bar2);
            var bar3 = FindViewById<View>(Resource.Id.passwordstrengthbar_bar3);
            mStrengthBars.Add(bar3);
            var bar4 = FindViewById<View>(Resource.Id.passwordstrengthbar_bar4);
            mStrengthBars.Add(bar4);
            var bar5 = FindViewById<View>(Resource.Id.passwordstrengthbar_bar5);
            mStrengthBars.Add(bar5);
        }

        private void UpdateControlFromStyledAttributes(TypedArray a)
        {
            // The numbers are the fallbacks used when neither the layout nor the style supplies a
            // color.
            mOnBarColor = a.GetColor(Resource.Styleable.AppPasswordStrengthBarStyle_onBarColor, 17170456);
            mOffBarColor = a.GetColor(Resource.Styleable.AppPasswordStrengthBarStyle_offBarColor, 17170432);

            UpdateUiPasswordStrengthBar();
        }

        /// <summary>
        /// Example: a score with integer value 2 lights indices 0, 1 and 2 and leaves 3 and 4 off.
        /// A value of 0 still lights the first bar, 4 or more lights all five, and a negative value
        /// lights none.
        /// </summary>
        private void UpdateUiPasswordStrengthBar()
        {
            var a = 0;
            foreach (View barView in mStrengthBars)
            {
                if (a <= (int)mPasswordScore)
                {
                    barView.SetBackgroundColor(new Color(mOnBarColor));
                }
                else
                {
                    barView.SetBackgroundColor(new Color(mOffBarColor));
                }

                a++;
            }
        }
    }
}
