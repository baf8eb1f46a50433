/*
 * ProgressBar whose indeterminate drawable is tinted from the progressBarColor attribute of the
 * AppProgressBarStyle styleable. The constructors that receive XML attributes resolve that
 * attribute, apply the tint and recycle the TypedArray; the context-only constructor leaves the
 * drawable untinted.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace MILEZO.MOB.UI.Widget
{
    public class MILEZOProgressBar : ProgressBar
    {
        protected MILEZOProgressBar(System.IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public MILEZOProgressBar(Context context) : base(context) { }

        public MILEZOProgressBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // Values missing from the XML come from the theme's appProgressBarStyle, then from the
            // AppCompat progress bar style.
            var typeArray = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.AppProgressBarStyle, Resource.Attribute.appProgressBarStyle, Resource.Style.Widget_AppCompat_ProgressBar);
            UpdateControlFromStyledAttributes(typeArray);
            typeArray.Recycle();
        }

        public MILEZOProgressBar(Context context, IAttributeSet attrs, int defStyleAttrs) : base(context, attrs, defStyleAttrs)
        {
            // With a caller-supplied style attribute, no fallback style resource is used.
            var typeArray = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.AppProgressBarStyle, defStyleAttrs, 0);
            UpdateControlFromStyledAttributes(typeArray);
            typeArray.Recycle();
        }

        public MILEZOProgressBar(Context context, IAttributeSet attrs, int defStyleAttrs, int defStyleRes) : base(context, attrs, defStyleAttrs, defStyleRes)
        {
            var typeArray = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.AppProgressBarStyle, defStyleAttrs, defStyleRes);
            UpdateControlFromStyledAttributes(typeArray);
            typeArray.Recycle();
        }

        private void UpdateControlFromStyledAttributes(Android.Content.Res.TypedArray typeArray)
        {
            // Without progressBarColor the color is 0, fully transparent; SrcIn keeps the
            // drawable's shape and alpha and paints it in strokeColor.
            Color strokeColor = typeArray.GetColor(Resource.Styleable.AppProgressBarStyle_progressBarColor, 0);
            IndeterminateDrawable.SetColorFilter(strokeColor, PorterDuff.Mode.SrcIn);
        }
    }
}
