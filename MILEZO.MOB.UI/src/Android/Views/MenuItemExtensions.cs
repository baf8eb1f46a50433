/*
 * Tints a menu item's icon with a color resource and puts the wrapped, tinted drawable back on the
 * item so the menu shows it.
 */
using Android.Content;
using Android.Support.V4.Content;
using Android.Support.V4.Graphics.Drawable;

namespace Android.Views
{
    public static class MenuItemExtensions
    {
        public static void TintMenuIcon(this IMenuItem item, Context context, int colorResourceId)
        {
            var icon = item.Icon;
            Android.Graphics.Drawables.Drawable compatIcon = DrawableCompat.Wrap(icon);
            DrawableCompat.SetTint(compatIcon, ContextCompat.GetColor(context, colorResourceId));
            item.SetIcon(compatIcon);
        }
    }
}
