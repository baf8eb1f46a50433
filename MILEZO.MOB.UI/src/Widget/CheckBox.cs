/*
 * Gives a platform check box the font named by its fontFamily and textStyle attributes.
 * Constructors that receive an attribute set resolve the AppCheckBoxStyle values, pass the typed
 * array to SetFont, which asks TypefaceHelper for the typeface, and then recycle the array.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Content.Res;
using System;
using Android.Widget;

namespace MILEZO.MOB.UI.Widget
{
    public class CheckBox : global::Android.Widget.CheckBox
    {
        protected CheckBox(IntPtr javaReference, JniHandleOwnership transfer) :
            base(javaReference, transfer)
        {
            
        }

        /// <summary>
        /// No attributes are read here, so the inherited typeface stays in place; the JNI handle
        /// constructor above skips the font step too.
        /// </summary>
        public CheckBox(Context context) :
            base(context)
        {
        }

        public CheckBox(Context context, IAttributeSet attrs) :
            base(context, attrs)
        {
            // Values missing from the layout come from the theme's appCheckBoxStyle and then from
            // the custom AppCompat check box style.
            var a = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.AppCheckBoxStyle, Resource.Attribute.appCheckBoxStyle, Resource.Style.Widget_AppCompat_CheckBox_Custom);

            SetFont(context.Assets, a);
            a.Recycle();
        }

        public CheckBox(Context context, IAttributeSet attrs, int defStyleAttrs) :
            base(context, attrs, defStyleAttrs)
        {
            var a = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.AppCheckBoxStyle, defStyleAttrs, 0);

            SetFont(context.Assets, a);
            a.Recycle();
        }

        public CheckBox(Context context, IAttributeSet attrs, int defStyleAttrs, int defStyleRes) :
            base(context, attrs, defStyleAttrs, defStyleRes)
        {
            var a = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.AppCheckBoxStyle, defStyleAttrs, defStyleRes);
         
            SetFont(context.Assets, a);
            a.Recycle();
        }

        private void SetFont(AssetManager assets, TypedArray a)
        {
            var fontFamily = a.GetString(Resource.Styleable.AppCheckBoxStyle_fontFamily);
            // An unset textStyle reads as 0 and is cast to TextStyle unchanged.
            var textStyle = (TextStyle)a.GetInt(Resource.Styleable.AppCheckBoxStyle_textStyle, 0);
            this.Typeface = TypefaceHelper.GetTypeFace(assets, fontFamily, textStyle);
        }
    }
}
