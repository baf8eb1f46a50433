/*
 * Draws a pie-style indicator: a primary wedge over the padded area and a secondary wedge inset by
 * 6 dp, both starting at the top. Initialize reads three colours from the AppPefChartViewStyle
 * attributes and builds the paints. OnSizeChanged recomputes the two bounding rectangles on each
 * resize, and OnDraw fills the background, then sweeps each wedge by its progress share of 360
 * degrees.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Java.Lang;

namespace MILEZO.MOB.Plugins.Houses.UI.Overview.Portrait
{
    public class PefChartView : View
    {

        private Paint mBackgroundPaint;
        private Paint mBorderPaint;
        private Paint mPrimaryPaint;
        private Paint mSecondaryPaint;

        private int mBackgroundColor;
        private int mPrimaryColor;
        private int mSecondaryColor;

        /// <summary>
        /// Progress values are set to 100 and 33 in Initialize and divided by their maxima in
        /// OnDraw; a max of zero would give an infinite or NaN angle.
        /// </summary>
        private int mProgress;
        private int mSecondaryProgress;
        private int mProgressMax = 100;
        private int mSecondaryProgressMax = 100;

        /// <summary>
        /// Bounds for the two wedges; they are allocated once in Initialize and only reset in
        /// OnSizeChanged, so OnDraw allocates nothing.
        /// </summary>
        private RectF mRect;
        private RectF mSecondaryRect;

        public PefChartView(Context context) : base(context)
        {
            Initialize(context, null, Resource.Attribute.appPefChartViewStyle, Resource.Style.PefChartView);
        }

        public PefChartView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize(context, attrs, Resource.Attribute.appPefChartViewStyle, Resource.Style.PefChartView);
        }

        public PefChartView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize(context, attrs, defStyleAttr, 0);
        }

        public PefChartView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Initialize(context, attrs, defStyleAttr, defStyleRes);
        }

        private void Initialize(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
        {
            // This lets OnDraw run for this view.
            SetWillNotDraw(false);
            TypedArray a;
            if (attrs != null)
            {
                a = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.AppPefChartViewStyle, defStyleAttr, defStyleRes);
            }
            else
            {
                throw new System.ArgumentException("Must have to pass the attributes");
            }
            try
            {
                // Each colour falls back to the given default when neither the XML nor the style
                // sets that attribute.
                mBackgroundColor = a.GetColor(Resource.Styleable.AppPefChartViewStyle_backgroundColor, 17170445);
                mPrimaryColor = a.GetColor(Resource.Styleable.AppPefChartViewStyle_primaryColor, Resource.Color.color007);
                mSecondaryColor = a.GetColor(Resource.Styleable.AppPefChartViewStyle_secondaryColor, Resource.Color.color6);
            }
            finally
            {
                // The TypedArray must be returned after use; finally does this even if reading a
                // colour throws.
                a.Recycle();
            }
            mBackgroundPaint = new Paint();
            mBackgroundPaint.AntiAlias = true;
            mBackgroundPaint.SetStyle(Paint.Style.Fill);
            mBackgroundPaint.Color = new Android.Graphics.Color(mBackgroundColor);

            // Primary at 100 of 100 sweeps a full disc, while secondary at 33 of 100 covers about
            // a third of the inner disc.
            mProgress = 100;
            mSecondaryProgress = 33;

            mBorderPaint = new Paint();
            mBorderPaint.AntiAlias = true;
            mBorderPaint.SetStyle(Paint.Style.Stroke);
            mBorderPaint.StrokeWidth = 3;
            mBorderPaint.Color = new Android.Graphics.Color(0, 0, 0);

            mPrimaryPaint = new Paint();
            mPrimaryPaint.AntiAlias = true;
            mPrimaryPaint.SetStyle(Paint.Style.Fill);
            mPrimaryPaint.Color = new Android.Graphics.Color(mPrimaryColor);

            mSecondaryPaint = new Paint();
            mSecondaryPaint.AntiAlias = true;
            mSecondaryPaint.SetStyle(Paint.Style.Fill);
            mSecondaryPaint.Color = new Android.Graphics.Color(mSecondaryColor);

            mRect = new RectF();
            mSecondaryRect = new RectF();

        }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            Resources res = Resources;
            // Six density-independent pixels become real pixels; on a display with density 2.0
            // this gives 12 px.
            float thickness = TypedValue.ApplyDimension(ComplexUnitType.Dip, 6, res.DisplayMetrics);

            base.OnSizeChanged(w, h, oldw, oldh);

            // The primary oval fills the area inside the padding; a non-square view draws ellipses
            // instead of circles.
            mRect.Set(PaddingLeft, PaddingTop, w - PaddingRight, h - PaddingBottom);
            // Inset on all sides by thickness, so a ring of primary colour shows around the
            // secondary wedge. For example, 200x200 with no padding and 12 px thickness gives
            // 12,12 to 188,188.
            mSecondaryRect.Set(PaddingLeft + thickness, PaddingTop + thickness, w - PaddingRight - thickness, h - PaddingBottom - thickness);

            Invalidate();
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            // Fills the whole canvas, padding included, before the wedges are drawn over it.
            canvas.DrawPaint(mBackgroundPaint);

            // For example, 33 / 100 * 360 = 118.8 degrees; the float casts avoid integer division,
            // which would give 0.
            var angle = (float)mProgress / (float)mProgressMax * 360;
            // A start of -90 degrees begins at the top and sweeps clockwise, and useCenter true
            // closes the arc to the centre as a filled wedge.
            canvas.DrawArc(mRect, -90, angle, true, mPrimaryPaint);

            angle = (float)mSecondaryProgress / (float)mSecondaryProgressMax * 360;
            canvas.DrawArc(mSecondaryRect, -90, angle, true, mSecondaryPaint);

        }

    }
}
