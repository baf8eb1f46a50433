/*
 * Supplies an edit text whose typeface comes from its fontFamily and textStyle attributes.
 * Constructors given an attribute set obtain the AppEditTextStyle values and hand them to SetFont,
 * which leaves the choice and caching to TypefaceHelper. They recycle the typed array once the
 * font is set.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Content.Res;
using System;
using Android.Widget;

namespace MILEZO.MOB.UI.Widget
{
    public class EditText : global::Android.Widget.EditText
    {
        protected EditText(IntPtr javaReference, JniHandleOwnership transfer) :
            base(javaReference, transfer)
        {
            
        }

        /// <summary>
        /// Nothing is read here, so the platform's default typeface remains; the JNI constructor
        /// also skips the font step.
        /// </summary>
        public EditText(Context context) :
            base(context)
        {
        }

        public EditText(Context context, IAttributeSet attrs) :
            base(context, attrs)
        {
            // The appEditTextStyle theme attribute, then the custom AppCompat edit text style,
            // supply whatever the layout leaves out.
            var a = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.AppEditTextStyle, Resource.Attribute.appEditTextStyle, Resource.Style.Widget_AppCompat_EditText_Custom);
            SetFont(context.Assets, a);
            a.Recycle();
        }

        public EditText(Context context, IAttributeSet attrs, int defStyleAttrs) :
            base(context, attrs, defStyleAttrs)
        {
            var a = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.AppEditTextStyle, defStyleAttrs, 0);
            SetFont(context.Assets, a);
            a.Recycle();
        }

        public EditText(Context context, IAttributeSet attrs, int defStyleAttrs, int defStyleRes) :
            base(context, attrs, defStyleAttrs, defStyleRes)
        {
            var a = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.AppEditTextStyle, defStyleAttrs, defStyleRes);
            SetFont(context.Assets, a);
            a.Recycle();
        }

        private void SetFont(AssetManager assets, TypedArray a)
        {
            var fontFamily = a.GetString(Resource.Styleable.AppEditTextStyle_fontFamily);
            var textStyle = (TextStyle)a.GetInt(Resource.Styleable.AppEditTextStyle_textStyle, 0);        
            // Whatever TypefaceHelper returns, including null for an unrecognised family, is
            // assigned directly.
            this.Typeface = TypefaceHelper.GetTypeFace(assets, fontFamily, textStyle);
        }
    }
}
