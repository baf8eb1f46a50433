/*
 * Implements every activity lifecycle callback as a virtual method that does nothing, so a
 * subclass can override only the callbacks it needs. Deriving from Java.Lang.Object lets an
 * instance be handed to the Android runtime as a callback object.
 */
using Android.App;
using Android.OS;

namespace MILEZO.MOB.UI.Helper.App
{
    public class EmptyActivityLifecycleCallbacks : Java.Lang.Object, Application.IActivityLifecycleCallbacks
    {
        public virtual void OnActivityCreated(Activity activity, Bundle savedInstanceState)
        {
        }

        public virtual void OnActivityStarted(Activity activity)
        {
        }

        public virtual void OnActivityResumed(Activity activity)
        {
        }

        public virtual void OnActivityPaused(Activity activity)
        {
        }

        public virtual void OnActivityStopped(Activity activity)
        {
        }

        public virtual void OnActivitySaveInstanceState(Activity activity, Bundle outState)
        {
        }

        public virtual void OnActivityDestroyed(Activity activity)
        {
        }
    }
}
