/*
 * Radio button that applies a typeface named by its fontFamily and textStyle attributes. The
 * constructors that take attributes resolve the AppRadioButtonStyle values against the given or
 * default style and pass them to SetFont. They then return the typed array to the framework.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Content.Res;
using System;
using Android.Widget;

namespace MILEZO.MOB.UI.Widget
{
    public class RadioButton : global::Android.Widget.RadioButton
    {
        protected RadioButton(IntPtr javaReference, JniHandleOwnership transfer) :
            base(javaReference, transfer)
        {
            
        }

        /// <summary>
        /// Reads no attributes, leaving the inherited typeface untouched, as the JNI handle
        /// constructor does.
        /// </summary>
        public RadioButton(Context context) :
            base(context)
        {
        }

        public RadioButton(Context context, IAttributeSet attrs) :
            base(context, attrs)
        {
            // The theme's appRadioButtonStyle and then the custom AppCompat radio button style
            // fill in anything the layout omits.
            var a = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.AppRadioButtonStyle, Resource.Attribute.appRadioButtonStyle, Resource.Style.Widget_AppCompat_RadioButton_Custom);

            SetFont(context.Assets, a);
            a.Recycle();
        }

        public RadioButton(Context context, IAttributeSet attrs, int defStyleAttrs) :
            base(context, attrs, defStyleAttrs)
        {
            var a = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.AppRadioButtonStyle, defStyleAttrs, 0);

            SetFont(context.Assets, a);
            // Recycle follows SetFont, since the typed array must not be read once it has been
            // returned.
            a.Recycle();
        }

        public RadioButton(Context context, IAttributeSet attrs, int defStyleAttrs, int defStyleRes) :
            base(context, attrs, defStyleAttrs, defStyleRes)
        {
            var a = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.AppRadioButtonStyle, defStyleAttrs, defStyleRes);

            SetFont(context.Assets, a);
            a.Recycle();
        }

        private void SetFont(AssetManager assets, TypedArray a)
        {
            var fontFamily = a.GetString(Resource.Styleable.AppRadioButtonStyle_fontFamily);
            // An unset textStyle arrives as 0 and is cast straight to TextStyle.
            var textStyle = (TextStyle)a.GetInt(Resource.Styleable.AppRadioButtonStyle_textStyle, 0);
            this.Typeface = TypefaceHelper.GetTypeFace(assets, fontFamily, textStyle);
        }

    }
}
