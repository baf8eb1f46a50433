/*
 * Logs, per activity, what that activity wrote into its saved-state bundle. The bundle is kept
 * when the activity saves its state and logged, through TooLargeTool.BundleBreakdown, when the
 * activity next stops, after which the entry is dropped. When fragment logging is on, a
 * FragmentSavedStateLogger is registered on each FragmentActivity's support fragment manager at
 * creation and unregistered at destruction.
 */
using Android.App;
using Android.OS;
using Android.Util;
using Android.Support.V4.App;
using System.Collections.Generic;

namespace MILEZO.MOB.UI.Helper.App
{
    public class ActivitySavedStateLogger : EmptyActivityLifecycleCallbacks
    {
        private readonly LogPriority priority;
        private readonly string tag;

        private readonly FragmentSavedStateLogger fragmentLogger;

        /// <summary>
        /// Holds each activity's outState only from save until stop or destroy. The entry is removed on
        /// stop or destroy, and a later save of the same activity replaces it.
        /// </summary>
        private readonly IDictionary<Activity, Bundle> savedStates = new Dictionary<Activity, Bundle>();

        public ActivitySavedStateLogger(LogPriority priority, string tag, bool logFragments)
        {
            this.priority = priority;
            this.tag = tag;

            // Null when fragment logging is off, which makes the create and destroy handlers skip
            // registration.
            fragmentLogger = logFragments ? new FragmentSavedStateLogger(priority, tag) : null;
        }

        private void log(string msg)
        {
            Log.WriteLine(priority, tag, msg);
        }

        public override void OnActivityCreated(Activity activity, Bundle savedInstanceState)
        {
            var fragmentActivity = activity as FragmentActivity;
            if (fragmentActivity != null && fragmentLogger != null)
            {
                // The second argument asks for the callbacks on nested fragment managers as well.
                fragmentActivity.SupportFragmentManager.RegisterFragmentLifecycleCallbacks(fragmentLogger, true);
            }
        }

        public override void OnActivityDestroyed(Activity activity)
        {
            // Dropping the entry here means no destroyed activity stays referenced when it was
            // saved but never stopped afterwards.
            savedStates.Remove(activity);
            var fragmentActivity = activity as FragmentActivity;
            if (fragmentActivity != null && fragmentLogger != null)
            {
                fragmentActivity.SupportFragmentManager.UnregisterFragmentLifecycleCallbacks(fragmentLogger);
            }
        }

        public override void OnActivitySaveInstanceState(Activity activity, Bundle outState)
        {
            savedStates[activity] = outState;
        }

        public override void OnActivityStopped(Activity activity)
        {
            // The entry is removed after logging, so each save is logged at most once, at the next
            // stop.
            Bundle savedState = savedStates.ContainsKey(activity) ? savedStates[activity] : null;
            if (savedState != null)
            {
                savedStates.Remove(activity);
                log(activity.Class.SimpleName + ".OnSaveInstanceState wrote: " + TooLargeTool.BundleBreakdown(savedState));
            }
        }
    }
}
