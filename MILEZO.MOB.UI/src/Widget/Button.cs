/*
 * Android button that applies a typeface built by TypefaceHelper from the fontFamily and textStyle
 * values of the AppButtonStyle styleable. Each constructor that receives XML attributes resolves
 * them, applies the font and recycles the TypedArray; the context-only constructor keeps the
 * default typeface.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace MILEZO.MOB.UI.Widget
{
    public class Button : Android.Widget.Button
    {
        //Needs two constructors in xam bindings
        protected Button(System.IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Button(Context context) : base(context) { }

        public Button(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // Values missing from the XML come from the theme's appButtonStyle, then from the
            // MilezoButton style.
            var typeArray = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.AppButtonStyle, Resource.Attribute.appButtonStyle, Resource.Style.MilezoButton);
            SetFont(context.Assets, typeArray);
            // Recycling returns the TypedArray to the framework, so SetFont reads everything it
            // needs first.
            typeArray.Recycle();
        }

        public Button(Context context, IAttributeSet attrs, int defStyleAttrs) : base(context, attrs, defStyleAttrs)
        {
            // Here the caller's style attribute replaces appButtonStyle and no fallback style
            // resource is used.
            var typeArray = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.AppButtonStyle, defStyleAttrs, 0);
            SetFont(context.Assets, typeArray);
            typeArray.Recycle();
        }

        public Button(Context context, IAttributeSet attrs, int defStyleAttrs, int defStyleRes) : base(context, attrs, defStyleAttrs, defStyleRes)
        {
            var typeArray = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.AppButtonStyle, defStyleAttrs, defStyleRes);
            SetFont(context.Assets, typeArray);
            typeArray.Recycle();
        }

        private void SetFont(Android.Content.Res.AssetManager assets, Android.Content.Res.TypedArray a)
        {
            var fontFamily = a.GetString(Resource.Styleable.AppButtonStyle_fontFamily);
            // A missing textStyle reads as 0, the normal style.
            TextStyle textStyle = (TextStyle)a.GetInt(Resource.Styleable.AppButtonStyle_textStyle, 0);

            Typeface = TypefaceHelper.GetTypeFace(assets, fontFamily, textStyle);
        }
    }
}
