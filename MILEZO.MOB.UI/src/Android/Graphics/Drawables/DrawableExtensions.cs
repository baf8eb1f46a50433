/*
 * Tints a drawable with the color held by a color resource id.
 */
using Android.Content;
using Android.Support.V4.Content;
using Android.Support.V4.Graphics.Drawable;

namespace Android.Graphics.Drawables
{
    public static class DrawableExtensions
    {
        public static Drawable GetTintDrawable(this Drawable drawable, Context context, int color)
        {
            Color newColor = new Color(ContextCompat.GetColor(context, color));

            // SrcIn keeps the drawable's shape and alpha but replaces its colors; callers must use
            // the returned wrapped drawable, which carries the tint.
            Drawable compatDrawable = DrawableCompat.Wrap(drawable);
            DrawableCompat.SetTint(compatDrawable, newColor);
            DrawableCompat.SetTintMode(compatDrawable, PorterDuff.Mode.SrcIn);

            return compatDrawable;
        }
    }
}
