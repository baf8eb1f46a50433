/*
 * Launches either the hardware issue creation screen or its edit screen, chosen by the TYPE
 * integer read from the bundle. The related id is handed to the creation screen as the farm id,
 * while the activity id is handed to the edit screen as the farm log id. Each branch sets its own
 * request code, so the caller can tell an add result from an edit result when the screen returns.
 * Any exception is caught and logged, and callers always receive a finished task.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Java.Lang;
using MILEZO.MOB.UI.Plugins.Entries.Activities;
using MILEZO.MOB.Plugins.ActivityLogMngt.UI.Activity;
using MOB.Common.Util;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.UI.Entries
{
    public class FarmHardwareIssueEntry : BaseActivityEntry
    {
        /// <summary>
        /// The resource id
        /// </summary>
        public override string ResourceId
        {
            get
            {
                return "farms/hardwareissues";
            }
        }

        /// <summary>
        /// Invoke the hardware issue addition or edit view
        /// </summary>
        /// <param name="context">Context to utilize for display</param>
        /// <param name="bundle">Bundle data for UI flex view</param>
        public override Task InvokeAsync(Context context, Bundle bundle = null)
        {
            try
            {
                var type = bundle.GetInt(TYPE);
                // Both ids fall back to an empty string when absent from the bundle.
                var relatedId = bundle.GetString(RELATED_ID, string.Empty);
                var activityId = bundle.GetString(ACTIVITY_ID, string.Empty);

                var requestCode = 0;
                // The cast produces null for a context that is not an Activity.
                var activity = context as Android.App.Activity;
                Intent intent = null;

                if (type == TYPE_ADD)
                {
                    intent = new Intent(activity, typeof(HardwareIssueNewActivity));
                    intent.PutExtra(HardwareIssueNewActivity.BUNDLE_FARM_ID, relatedId);
                    requestCode = REQUEST_CODE_ADD_ACTIVITY;
                }
                else
                if (type == TYPE_EDIT)
                {
                    intent = new Intent(activity, typeof(HardwareIssueEditActivity));
                    intent.PutExtra(HardwareIssueEditActivity.BUNDLE_FARMLOG_ID, activityId);
                    requestCode = REQUEST_CODE_EDIT_ACTIVITY;
                }

                // Start the new activity
                activity.StartActivityForResult(intent, requestCode);
            }
            catch (System.Exception e)
            {
                // Swallowing the exception keeps a failed launch from propagating to the caller.
                D.LogW("Add Activity invocation fail. {0}", e);
            }

            // Returned immediately because the launch itself is synchronous.
            return Task.CompletedTask;
        }
    }
}
