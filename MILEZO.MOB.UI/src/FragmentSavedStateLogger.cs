/*
 * Fragment lifecycle callbacks that log a size breakdown of each fragment's saved-state bundle and
 * arguments, at the configured priority and tag. The bundle captured at save time is held per
 * fragment until that fragment stops, when TooLargeTool measures it and the entry is dropped;
 * destruction drops any entry that was never logged.
 */
using System.Collections.Generic;

using Android.OS;
using Android.Support.V4.App;
using Android.Util;

namespace MILEZO.MOB.UI
{
    public class FragmentSavedStateLogger : FragmentManager.FragmentLifecycleCallbacks
    {
        readonly LogPriority priority;
        readonly string tag;
        /// <summary>
        /// Keyed by fragment instance; an entry keeps its Bundle referenced until stop or destroy
        /// removes it.
        /// </summary>
        readonly IDictionary<Fragment, Bundle> savedStates = new Dictionary<Fragment, Bundle>();

        public FragmentSavedStateLogger(LogPriority priority, string tag)
        {
            this.priority = priority;
            this.tag = tag;
        }

        void WriteLine(string msg)
        {
            Log.WriteLine(priority, tag, msg);
        }

        public override void OnFragmentSaveInstanceState(FragmentManager fm, Fragment f, Bundle outState)
        {
            savedStates[f] = outState;
        }

        public override void OnFragmentStopped(FragmentManager fm, Fragment f)
        {
            // Only fragments whose state was saved since their last stop produce a log line.
            Bundle outState = savedStates.ContainsKey(f) ? savedStates[f] : null;
            if (outState != null)
            {
                savedStates.Remove(f);

                string msg = f.Class.SimpleName + ".OnSaveInstanceState wrote: " + TooLargeTool.BundleBreakdown(outState);

                if (f.Arguments != null)
                {
                    msg += "\n* fragment arguments = " + TooLargeTool.BundleBreakdown(f.Arguments);
                }

                WriteLine(msg);
            }
        }

        public override void OnFragmentDestroyed(FragmentManager fm, Fragment f)
        {
            savedStates.Remove(f);
        }
    }
}
