/*
 * Makes itself square: the height it measures with always equals the width it is offered.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Android.Views;

namespace MILEZO.MOB.UI.Common.Controls
{
    public class RatioRelativeLayout : RelativeLayout
    {
        public RatioRelativeLayout(Context context) : base(context)
        {
        }

        public RatioRelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public RatioRelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
            defStyleAttr)
        {
        }

        public RatioRelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(
            context, attrs, defStyleAttr, defStyleRes)
        {
        }
        
        public const int HEIGHT_RATIO = 1;
        public const int WIDTH_RATIO = 1;

        /// <summary>
        /// The width spec passes through unchanged while the height spec is replaced by an exact
        /// one of the same size, so a width of 320 measures 320 tall whatever the content or parent
        /// height.
        /// </summary>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            int width = MeasureSpec.GetSize(widthMeasureSpec);

            int height = width;

            int newHeightSpec = View.MeasureSpec.MakeMeasureSpec(height, MeasureSpecMode.Exactly);
            base.OnMeasure(widthMeasureSpec, newHeightSpec);
        }
    }
}
