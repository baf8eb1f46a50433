// Stand-in for the Android host API (Mono.Android, Android.Graphics.Drawables): only the members this app calls; nothing is drawn.
using System;
using Android.Runtime;

namespace Android.Graphics.Drawables
{
    /// <summary>Something drawable; here its resource id (if any), bounds, tint and size.</summary>
    public class Drawable : Java.Lang.Object
    {
        private readonly Rect mBounds = new Rect();

        public Drawable()
        {
            IntrinsicWidth = -1;
            IntrinsicHeight = -1;
            Alpha = 255;
        }

        /// <summary>The drawable that a resource names (an image: 48dp square).</summary>
        internal static Drawable FromResource(int id)
        {
            string kind;
            string name = AppResources.GetName(id, out kind);
            if (kind == "color")
            {
                int color;
                if (AppResources.TryParseColor("@color/" + name, out color)) return new ColorDrawable(new Color(color)) { ResourceId = id };
            }
            int size = (int)(48 * Android.Util.DisplayMetrics.DeviceDensity);
            return new Drawable { ResourceId = id, IntrinsicWidth = size, IntrinsicHeight = size };
        }

        /// <summary>The resource this drawable came from, or 0.</summary>
        internal int ResourceId { get; set; }

        /// <summary>The resource name this drawable came from, or null.</summary>
        internal string ResourceName { get { return ResourceId == 0 ? null : AppResources.GetName(ResourceId); } }

        public int IntrinsicWidth { get; protected set; }

        public int IntrinsicHeight { get; protected set; }

        public int Alpha { get; set; }

        public Rect Bounds { get { return mBounds; } }

        public ColorFilter ColorFilter { get; private set; }

        internal Color? Tint { get; set; }

        internal Android.Content.Res.ColorStateList TintList { get; set; }

        internal PorterDuff.Mode TintMode { get; set; }

        public void SetBounds(int left, int top, int right, int bottom)
        {
            mBounds.Set(left, top, right, bottom);
        }

        public virtual void Draw(Canvas canvas)
        {
        }

        public void SetColorFilter(Color color, PorterDuff.Mode mode)
        {
            ColorFilter = new PorterDuffColorFilter(color, mode);
        }

        public void SetColorFilter(ColorFilter colorFilter)
        {
            ColorFilter = colorFilter;
        }

        public void ClearColorFilter()
        {
            ColorFilter = null;
        }

        public virtual Drawable Mutate()
        {
            return this;
        }

        public void SetTint(int tintColor)
        {
            Tint = new Color(tintColor);
        }

        public override string ToString()
        {
            return ResourceName != null ? "@" + ResourceName : GetType().Name;
        }
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Bitmap bitmap)
        {
            Bitmap = bitmap;
            if (bitmap != null)
            {
                IntrinsicWidth = bitmap.Width;
                IntrinsicHeight = bitmap.Height;
            }
        }

        public BitmapDrawable(Android.Content.Res.Resources res, Bitmap bitmap) : this(bitmap)
        {
        }

        public Bitmap Bitmap { get; private set; }
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable()
        {
        }

        public ColorDrawable(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }
    }
}
