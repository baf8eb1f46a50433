/*
 * Holds two reusable views: a ViewPager whose swiping can be switched off, and an ImageView that
 * draws its bitmap clipped to a centred circle and tinted with an accent colour. The circle view
 * reads that colour from the AppCircleImageStyle attributes during construction, builds its paint
 * and path once in Initialize, and rewinds and refills the same path on every draw.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;
using System.IO;
using Android.Widget;
using Path = Android.Graphics.Path;

namespace MILEZO.MOB.UI.Widget
{
    public class SwipableViewPager : ViewPager
    {
        /// <summary>
        /// Starts false, so the pager ignores swipes until a caller sets it to true.
        /// </summary>
        public bool SwipeEnabled { get; set; }

        public SwipableViewPager(Context context) : base(context)
        {

        }

        public SwipableViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {

        }

        protected SwipableViewPager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {

        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            if (this.SwipeEnabled)
                return base.OnTouchEvent(e);

            // Reporting the event as unconsumed keeps the pager from scrolling.
            return false;
        }

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            if (this.SwipeEnabled)
                return base.OnInterceptTouchEvent(ev);

            // Declining to intercept leaves touches to the child pages while paging is off.
            return false;
        }
    }


    public class CircleImageView : ImageView
    {
        /// <summary>
        /// Created only by Initialize, which only the constructors with an attribute set call;
        /// after the other two constructors it stays null and OnDraw draws nothing.
        /// </summary>
        private Paint mPaint;
        private Path mPath;

        protected CircleImageView(IntPtr javaReference, JniHandleOwnership transfer) :
            base(javaReference, transfer)
        {

        }

        public CircleImageView(Context context) :
            base(context)
        {
        }

        public CircleImageView(Context context, IAttributeSet attrs) :
            base(context, attrs)
        {
            var a = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.AppCircleImageStyle, Resource.Attribute.appCircleImageViewStyle, Resource.Style.CircleImageViewStyle);
            Initialize(a);
            a.Recycle();
        }

        public CircleImageView(Context context, IAttributeSet attrs, int defStyleAttrs) :
            base(context, attrs, defStyleAttrs)
        {
            var a = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.AppCircleImageStyle, defStyleAttrs, 0);
            Initialize(a);
            a.Recycle();
        }

        public CircleImageView(Context context, IAttributeSet attrs, int defStyleAttrs, int defStyleRes) :
            base(context, attrs, defStyleAttrs, defStyleRes)
        {
            var a = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.AppCircleImageStyle, defStyleAttrs, defStyleRes);
            Initialize(a);
            a.Recycle();
        }

        protected void Initialize(TypedArray a)
        {
            var color = a.GetColor(Resource.Styleable.AppCircleImageStyle_colorAccent, 0);
            this.mPaint = new Paint();
            // SrcIn keeps the bitmap's alpha but replaces its colour with the accent colour, so
            // the image comes out as a solid tint of its own shape.
            PorterDuffColorFilter colorFilter = new PorterDuffColorFilter(new Color((int)color), PorterDuff.Mode.SrcIn);
            mPaint.SetColorFilter(colorFilter);
            mPath = new Path();
        }

        protected override void OnDraw(Canvas canvas)
        {
            if (this.Drawable == null || this.Drawable.IntrinsicHeight == 0 || this.Drawable.IntrinsicWidth == 0 || mPaint == null)
                return;

            Bitmap image = ((Android.Graphics.Drawables.BitmapDrawable)this.Drawable).Bitmap;
            mPath.Rewind();
            // The circle is centred in the canvas with a radius of half the shorter side, so a 200
            // by 150 canvas gives centre (100, 75) and radius 75.
            mPath.AddCircle(canvas.Width / 2, canvas.Height / 2, Math.Min(canvas.Width, canvas.Height) / 2, Path.Direction.Ccw);

            canvas.ClipPath(mPath);
            // The bitmap is drawn unscaled from the top-left corner, and base.OnDraw is never
            // called, so this replaces the view's normal image drawing.
            canvas.DrawBitmap(image, 0, 0, mPaint);
        }
    }
}
