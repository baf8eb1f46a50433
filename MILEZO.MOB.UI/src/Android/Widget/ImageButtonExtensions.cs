/*
 * Passes the button's current drawable and a color state list to UIHelper.Tint and shows the
 * drawable it returns.
 */
using Android.Content.Res;
using MILEZO.MOB.UI;

namespace Android.Widget
{
    public static class ImageButtonExtensions
    {
        public static void SetTintDrawable(this ImageButton view, ColorStateList colors)
        {
            view.SetImageDrawable(UIHelper.Tint(view.Drawable, colors));
        }
    }
}
