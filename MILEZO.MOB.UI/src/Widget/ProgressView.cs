/*
 * Draws a circular gauge with two progress levels, set up from styled XML attributes. Each
 * constructor calls Initialize, which reads colours, progress values, stroke width and cap sizes
 * and builds the paints. The public properties later change those fields, update a paint where one
 * holds the value, and redraw only when the value actually differs. OnSizeChanged stores the view
 * size and the padded drawing rectangle. OnDraw uses them to layer a background ring, the
 * secondary arc, the primary arc and filled cap circles, switching paint styles between stroke and
 * fill within each pass.
 */
using System;

using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Text;
using Android.Util;
using Android.Views;

namespace MILEZO.MOB.UI.Widget
{

    /// <summary>
    /// Ring gauge drawing a full background circle, a secondary arc and a primary arc from the top
    /// clockwise, with optional round caps at both ends of each arc.
    /// </summary>
    public class ProgressView : View
    {
        /// <summary>
        /// Colours are packed ARGB ints. The setter also updates the background paint, because
        /// OnDraw reads the colour from the paint, not from this field.
        /// </summary>
        public int BackgroundColor
        {
            get
            {
                return mBackgroundColor;
            }
            set
            {
                if (mBackgroundColor != value)
                {
                    mBackgroundColor = value;
                    mBackgroundPaint.Color = new Color(mBackgroundColor);
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Backs the primary arc and its caps; the field and paint are named primary although the
        /// property is not.
        /// </summary>
        public int ProgressColor
        {
            get
            {
                return mPrimaryProgressColor;
            }
            set
            {
                if (mPrimaryProgressColor != value)
                {
                    mPrimaryProgressColor = value;
                    mPrimaryPaint.Color = new Color(mPrimaryProgressColor);
                    Invalidate();
                }
            }
        }

        public int SecondaryProgressColor
        {
            get
            {
                return mSecondaryProgressColor;
            }
            set
            {
                if (mSecondaryProgressColor != value)
                {
                    mSecondaryProgressColor = value;
                    mSecondaryPaint.Color = new Color(mSecondaryProgressColor);
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Controls only the primary caps. OnDraw also skips them while Progress is zero or less.
        /// </summary>
        public bool IsCapVisible
        {
            get
            {
                return mIsPrimaryCapVisible;
            }
            set
            {
                if (mIsPrimaryCapVisible != value)
                {
                    mIsPrimaryCapVisible = value;
                    Invalidate();
                }
            }
        }

        public bool IsSecondaryCapVisible
        {
            get
            {
                return mIsSecondaryCapVisible;
            }
            set
            {
                if (mIsSecondaryCapVisible != value)
                {
                    mIsSecondaryCapVisible = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Only the primary and secondary paints pick up the new width; the background ring keeps
        /// the width read in Initialize.
        /// </summary>
        public int StrokeWidth
        {
            get
            {
                return mStrokeWidth;
            }
            set
            {
                if (mStrokeWidth != value)
                {
                    mStrokeWidth = value;
                    mPrimaryPaint.StrokeWidth = mStrokeWidth;
                    // The secondary stroke is kept 2 pixels thinner than the primary so the
                    // primary arc covers it where they overlap.
                    mSecondaryPaint.StrokeWidth = mStrokeWidth - 2;
                    Invalidate();
                }
            }
        }

        // Sets progress value
        public int Progress
        {
            get
            {
                return mProgress;
            }
            // No clamping to ProgressMax. For example, 150 of 100 gives a 540 degree sweep in
            // OnDraw and places the end cap at 540 - 90 = 450 degrees, the same spot as 90, three
            // o'clock.
            set
            {
                if (mProgress != value)
                {
                    mProgress = value;
                    Invalidate();
                }
            }
        }

        public int SecodaryProgress
        {
            get
            {
                return mSecodaryProgress;
            }
            set
            {
                if (mSecodaryProgress != value)
                {
                    mSecodaryProgress = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Default 100, so Progress reads as a percentage unless this is changed.
        /// </summary>
        private int mProgressMax = 100;
        public int ProgressMax
        {
            get
            {
                return mProgressMax;
            }
            set
            {
                if (mProgressMax != value)
                {
                    mProgressMax = value;
                    Invalidate();
                }
            }
        }

        private int mSecodaryProgressMax = 100;
        public int SecodaryProgressMax
        {
            get
            {
                return mSecodaryProgressMax;
            }
            set
            {
                if (mSecodaryProgressMax != value)
                {
                    mSecodaryProgressMax = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Used as the radius passed to DrawCircle, so a CapSize of 20 gives a dot 40 pixels
        /// across.
        /// </summary>
        public int CapSize
        {
            get
            {
                return mCapSize;
            }
            set
            {
                if (mCapSize != value)
                {
                    mCapSize = value;
                    Invalidate();
                }
            }
        }

        public int SecondaryCapSize
        {
            get
            {
                return mSecondaryCapSize;
            }
            set
            {
                if (mSecondaryCapSize != value)
                {
                    mSecondaryCapSize = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Every setter that changes a colour or width dereferences these paints. They are created
        /// at the end of Initialize, which every constructor calls.
        /// </summary>
        private Paint mPrimaryPaint;
        private Paint mSecondaryPaint;
        private RectF mRect;
        private TextPaint mTextPaint;
        private Paint mBackgroundPaint;
        private int mSecondaryProgressColor;
        private int mPrimaryProgressColor;
        private int mBackgroundColor;
        private int mStrokeWidth;
        private int mProgress;
        private int mSecodaryProgress;
        private int mTextColor;
        private int mCapSize;
        private int mSecondaryCapSize;
        private bool mIsPrimaryCapVisible;
        private bool mIsSecondaryCapVisible;

        /// <summary>
        /// Last size from OnSizeChanged. OnDraw uses half of each as the centre for the caps.
        /// </summary>
        private int mWidth;
        private int mHeight;

        public ProgressView(Context context) : base(context)
        {
            // Passes null attributes, so Initialize throws for this constructor; only inflation
            // from layout can create this view.
            Initialize(context, null, Resource.Attribute.appProgressViewStyle, Resource.Style.ProgressView);
        }

        /// <summary>
        /// Layout inflation path. If the view's XML does not set the theme attribute
        /// appProgressViewStyle, the style ProgressView supplies the defaults.
        /// </summary>
        public ProgressView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize(context, attrs, Resource.Attribute.appProgressViewStyle, Resource.Style.ProgressView);
        }

        /// <summary>
        /// With defStyleRes 0, only the theme attribute given in defStyleAttr can supply defaults
        /// beyond the XML attributes.
        /// </summary>
        public ProgressView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize(context, attrs, defStyleAttr, 0);
        }

        public ProgressView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            // defStyleRes is not forwarded; 0 is passed instead.
            Initialize(context, attrs, defStyleAttr, 0);
        }

        private void Initialize(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
        { 
            TypedArray a;
            // Values resolve in this order: XML attributes, then the style from defStyleAttr in
            // the theme, then defStyleRes, then the fallbacks below.
            if (attrs != null)
                a = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.AppProgressViewStyle, defStyleAttr, defStyleRes);
            else
                throw new ArgumentException("Must have to pass the attributes");

            // The finally block returns the TypedArray even if a read throws.
            try
            {
                mBackgroundColor = (int)a.GetColor(Resource.Styleable.AppProgressViewStyle_backgroundColor, 17170432);
                mPrimaryProgressColor = (int)a.GetColor(Resource.Styleable.AppProgressViewStyle_progressColor, 17170432);
                mSecondaryProgressColor = (int)a.GetColor(Resource.Styleable.AppProgressViewStyle_secondaryProgressColor, 17170444);
                mProgress = a.GetInt(Resource.Styleable.AppProgressViewStyle_progress, 0);
                mSecodaryProgress = a.GetInt(Resource.Styleable.AppProgressViewStyle_secondaryProgress, 0);
                // These fallbacks are raw pixels and are not scaled by screen density.
                mStrokeWidth = a.GetDimensionPixelSize(Resource.Styleable.AppProgressViewStyle_strokeWidth, 20);
                mTextColor = (int)a.GetColor(Resource.Styleable.AppProgressViewStyle_textColor, 17170444);
                mCapSize = a.GetDimensionPixelSize(Resource.Styleable.AppProgressViewStyle_primaryCapSize, 20);
                mSecondaryCapSize = a.GetDimensionPixelSize(Resource.Styleable.AppProgressViewStyle_secodaryCapSize, 20);
                mIsPrimaryCapVisible = a.GetBoolean(Resource.Styleable.AppProgressViewStyle_primaryCapVisibility, true);
                mIsSecondaryCapVisible = a.GetBoolean(Resource.Styleable.AppProgressViewStyle_secodaryCapVisibility, true);
            }
            finally
            {
                a.Recycle();
            }
            // The background paint keeps its stroke style for life; only the progress paints are
            // switched to fill for the caps.
            mBackgroundPaint = new Paint();
            mBackgroundPaint.AntiAlias = true;
            mBackgroundPaint.SetStyle(Paint.Style.Stroke);
            mBackgroundPaint.StrokeWidth = mStrokeWidth;
            mBackgroundPaint.Color = new Color(mBackgroundColor);                                                                                                   

            mPrimaryPaint = new Paint();
            mPrimaryPaint.AntiAlias = true;
            mPrimaryPaint.SetStyle(Paint.Style.Stroke);
            mPrimaryPaint.StrokeWidth = mStrokeWidth;
            mPrimaryPaint.Color = new Color(mPrimaryProgressColor);

            mSecondaryPaint = new Paint();
            mSecondaryPaint.AntiAlias = true;
            mSecondaryPaint.SetStyle(Paint.Style.Stroke);
            mSecondaryPaint.StrokeWidth = mStrokeWidth - 2;
            mSecondaryPaint.Color = new Color(mSecondaryProgressColor);

            mTextPaint = new TextPaint();
            mTextPaint.Color = new Color(mTextColor);

            mRect = new RectF();
        }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);
            // Android centres the stroke on the oval's edge. With zero padding, half the stroke
            // width falls outside the view and is clipped.
            mRect.Set(PaddingLeft, PaddingTop, w - PaddingRight, h - PaddingBottom);
            // Text size tracks width. Example: 250 px wide gives 50 px text.
            mTextPaint.TextSize = (float)(w / 5);
            mWidth = w;
            mHeight = h;
            Invalidate();
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            // Draw order is background ring, secondary arc, primary arc, then caps, so each later
            // layer covers the earlier ones where they overlap.
            mPrimaryPaint.SetStyle(Paint.Style.Stroke);
            mSecondaryPaint.SetStyle(Paint.Style.Stroke);
            // A 360 degree sweep with useCenter false draws the full unfilled ring as the track.
            canvas.DrawArc(mRect, 0, 360, false, mBackgroundPaint);


            // Integer maths truncates the angle. Example: 33 of 100 gives 118 degrees, not 118.8.
            // A max of zero throws DivideByZeroException.
            int sweepSecondaryDegree = mSecodaryProgress * 360 / mSecodaryProgressMax;
            // 270 degrees is twelve o'clock in canvas angles, so arcs grow clockwise from the top.
            canvas.DrawArc(mRect, 270, sweepSecondaryDegree, false, mSecondaryPaint);
            // Same formula as the secondary sweep. For example, 75 of 100 gives 270 degrees,
            // ending at nine o'clock.
            int sweepDegree = mProgress * 360 / mProgressMax;
            canvas.DrawArc(mRect, 270, sweepDegree, false, mPrimaryPaint);

            // Radius uses Height and doubles the left padding, so caps only sit on the arc when
            // the view is square with equal padding. Example: Height 200, padding 10 gives radius
            // 90.
            double radius = ((this.Height - PaddingLeft * 2) / 2);
            // Subtracting 90 turns the sweep, counted from the top, into a standard angle from
            // three o'clock in radians for the end cap.
            var startAngle = (sweepSecondaryDegree - 90) * (Math.PI / 180);
            // Canvas y grows downward, so angles turn clockwise on screen. A sweep of 90 gives
            // angle 0, cx = radius and cy = 0 (three o'clock). A sweep of 180 gives cx = 0 and cy
            // = radius (the bottom).
            double cx = (radius * Math.Cos(startAngle));
            double cy = (radius * Math.Sin(startAngle));


            // Fill is set only for the caps; OnDraw resets both paints to Stroke before the arcs
            // on the next pass.
            mSecondaryPaint.SetStyle(Paint.Style.Fill);
            // Start cap is always at twelve o'clock, shared by both arcs.
            var startAngle2 = -90 * (Math.PI / 180);
            // cos(-90°) is about zero and sin(-90°) is -1, so this offset is (0, -radius),
            // straight above the centre.
            var cx2 = (radius * Math.Cos(startAngle2));
            var cy2 = (radius * Math.Sin(startAngle2));
            // Checks the property, which returns the same field as mSecodaryProgress. At zero or
            // below no caps appear, so an empty arc shows no stray dot at the top.
            if (IsSecondaryCapVisible && SecodaryProgress>0)
            {           
                // Cap offsets are added to the view centre from mWidth and mHeight, not to mRect.
                canvas.DrawCircle((float)(cx2 + mWidth / 2), (float)(cy2 + mHeight / 2), (float)mSecondaryCapSize, mSecondaryPaint);
                canvas.DrawCircle((float)(cx + mWidth / 2), (float)(cy + mHeight / 2), (float)mSecondaryCapSize, mSecondaryPaint);
            }


            // Reuses the variables for the primary arc's end point, computed the same way from
            // sweepDegree.
            startAngle = (sweepDegree - 90) * (Math.PI / 180);
            cx = (radius * Math.Cos(startAngle));
            cy = (radius * Math.Sin(startAngle));
            mPrimaryPaint.SetStyle(Paint.Style.Fill);
            // Primary caps are drawn last so they sit over the secondary caps.
            if (IsCapVisible && Progress>0)
            {
                // The start dot shares its position with the secondary start dot. When both are
                // visible, this one covers it if mCapSize is at least mSecondaryCapSize.
                canvas.DrawCircle((float)(cx2 + mWidth / 2), (float)(cy2 + mHeight / 2), (float)mCapSize, mPrimaryPaint);
                canvas.DrawCircle((float)(cx + mWidth / 2), (float)(cy + mHeight / 2), (float)mCapSize, mPrimaryPaint);
            }
        }
    }
}
