using Android.Content;
using Android.Graphics.Drawables;
using Android.Support.Design.Widget;
using Android.Support.V4.Graphics.Drawable;
using Android.Views;
using Android.Widget;
namespace MILEZO.MOB.UI
{
    public class UIHelper
    {
        //================================================================================
        public static int GetStatusBarHeight(Context context)
        {
            int height = 0;

            // Looks up the platform's status_bar_height dimension. The height stays 0 when the
            // resource is not found.
            int resourceId = context.Resources.GetIdentifier("status_bar_height", "dimen", "android");
            if (resourceId > 0)
            {
                height = context.Resources.GetDimensionPixelSize(resourceId);
            }

            return height;
        }

        //================================================================================
        public static int GetResourceId(string name)
        {
            try
            {
                Context context = AppState.Instance.Application;
                // GetIdentifier returns 0 for an unknown name. The fixed id below is used only
                // when the lookup throws, for example when the application is not yet set.
                return context.Resources.GetIdentifier(name, "drawable", context.PackageName);
            }
            catch (System.Exception)
            {
                return 17301567;
            }
        }

        //================================================================================
        public static Drawable Tint(Drawable drawable, Android.Content.Res.ColorStateList colors)
        {
            // Wrapping lets the tint apply on older platform versions as well. Callers must use
            // the returned wrapper, not the original drawable.
            Drawable wrappedDrawable = DrawableCompat.Wrap(drawable);
            DrawableCompat.SetTintList(wrappedDrawable, colors);

            return wrappedDrawable;
        }

        //================================================================================
        public static ViewGroup FindSuitableParent(View view)
        {
            // Walks up from the view and returns the first CoordinatorLayout, else the window's
            // content FrameLayout, else the outermost FrameLayout passed on the way. Returns null
            // for a null view or when no FrameLayout is found.
            ViewGroup fallback = null;

            do
            {
                if (view is CoordinatorLayout)
                {
                    // We've found a CoordinatorLayout, use it
                    return (ViewGroup)view;
                }

                if (view is FrameLayout)
                {
                    if (view.Id == Android.Resource.Id.Content)
                    {
                        // If we've hit the decor content view, then we didn't find a CoL in the
                        // hierarchy, so use it.
                        return (FrameLayout)view;
                    }

                    // It's not the content view but we'll use it as our fallback
                    fallback = (FrameLayout)view;
                }

                if (view != null)
                {
                    // Else, we will loop and crawl up the view hierarchy and try to find a parent
                    IViewParent parent = view.Parent;
                    view = parent is View ? (View)parent : null;
                }
            } while (view != null);

            // If we reach here then we didn't find a CoL or a suitable content view so we'll fallback
            return fallback;
        }
    }
}
