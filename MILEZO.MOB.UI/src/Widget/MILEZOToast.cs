/*
 * Builds toasts with a custom view holding an optional left icon and a message, both colored by a
 * ToastState. MakeText gets a toast from CreateToast, which inflates widget_toast and stores its
 * icon and text views, then maps the state to a color resource and fills in text, icon and
 * duration; the caller still has to show it.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Widget;

using MILEZO.MOB.Common.Toast;

namespace MILEZO.MOB.UI.Widget
{
    public class MILEZOToast : Toast
    {
        private ImageView mLeftIcon;
        private TextView mTextMsg;

        public MILEZOToast(Context context) : base(context) { }

        private static MILEZOToast CreateToast(Context context)
        {
            var toast = new MILEZOToast(context);

            var inflater = (Android.Views.LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            // Inflated without a parent because the toast owns the view through its View property.
            var v = inflater.Inflate(Resource.Layout.widget_toast, null);
            toast.mLeftIcon = v.FindViewById<ImageView>(Resource.Id.toast_left_icon);
            toast.mTextMsg = v.FindViewById<TextView>(Resource.Id.toast_text);

            // Below API level 21 the root view gets a fixed background resource; from 21 on the
            // layout's own background stays.
            if ((int)Build.VERSION.SdkInt < 21)
            {
                v.SetBackgroundResource(17301683);
            }

            toast.View = v;

            return toast;
        }

        public static MILEZOToast MakeText(Context context, string message, ToastState state, int icon, ToastLength duration)
        {
            var toast = CreateToast(context);
            int color;

            switch (state)
            {
                case ToastState.Info:
                    {
                        color = Resource.Color.toast_info;
                        break;
                    }

                case ToastState.Error:
                    {
                        color = Resource.Color.toast_error;
                        break;
                    }

                case ToastState.Warning:
                    {
                        color = Resource.Color.toast_warning;
                        break;
                    }

                // Success and any state not listed share the success color.
                case ToastState.Success:
                default:
                    {
                        color = Resource.Color.toast_success;
                        break;
                    }
            }

            // color holds a resource id, so ContextCompat resolves it to an ARGB value before use.
            toast.mTextMsg.SetTextColor(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(context, color)));

            // An icon id of 0 hides the icon view instead of showing it empty.
            if (icon != 0)
            {
                toast.mLeftIcon.SetImageResource(icon);
                toast.mLeftIcon.SetColorFilter(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(context, color)));
            }
            else
            {
                toast.mLeftIcon.Visibility = Android.Views.ViewStates.Gone;
            }

            toast.mTextMsg.Text = message;
            toast.Duration = duration;

            return toast;
        }
    }
}
