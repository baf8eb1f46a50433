/*
 * Text view whose constructors all chain to the four-argument one, so the font from fontFamily and
 * textStyle is applied even when the view is built in code without attributes.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Content.Res;
using System;
using Android.Widget;

namespace MILEZO.MOB.UI.Widget
{
    public class TextView : global::Android.Widget.TextView
    {
        public TextView(Context context) :
            this(context, null)
        {
        }

        /// <summary>
        /// Each step in the chain fills in one default: null attributes, then the appTextViewStyle
        /// theme attribute, then the dark AppCompat text view style.
        /// </summary>
        public TextView(Context context, IAttributeSet attrs) :
            this(context, attrs, Resource.Attribute.appTextViewStyle)
        {
        }

        public TextView(Context context, IAttributeSet attrs, int defStyleAttrs) :
            this(context, attrs, defStyleAttrs, Resource.Style.Widget_AppCompat_TextView_Dark)
        {
        }


        public TextView(Context context, IAttributeSet attrs, int defStyleAttrs, int defStyleRes) :
            base(context, attrs, defStyleAttrs, defStyleRes)
        {
            // Null attrs are accepted, and then values come from the theme attribute and default
            // style alone.
            TypedArray a = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.AppTextViewStyle, defStyleAttrs, defStyleRes);

            SetFont(context.Assets, a);
            a.Recycle();
        }

        private void SetFont(AssetManager assets, TypedArray a)
        {
            var fontFamily = a.GetString(Resource.Styleable.AppTextViewStyle_fontFamily);
            var textStyle = (TextStyle)a.GetInt(Resource.Styleable.AppTextViewStyle_textStyle, 0);
            this.Typeface = TypefaceHelper.GetTypeFace(assets, fontFamily, textStyle);
        }
    }

}
