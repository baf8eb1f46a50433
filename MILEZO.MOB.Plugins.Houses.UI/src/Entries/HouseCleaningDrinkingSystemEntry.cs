/*
 * Opens the add or edit screen for a house's cleaning-drinking-system log. The screen is chosen by
 * the integer stored under TYPE in the bundle and is started for a result, so the calling activity
 * gets back a request code telling add from edit. The edit path also passes the log id along. Any
 * exception, including one from a null bundle or a context that is not an Activity, is logged as a
 * warning rather than thrown, and the returned task is always already completed.
 */
using Android.App;
using Android.Content;
using Android.OS;
using MILEZO.MOB.UI.Plugins.Entries.Activities;
using MOB.Common.Util;
using System;
using System.Threading.Tasks;
using Resource = MILEZO.MOB.Plugins.Houses.UI.Resource;
using MILEZO.MOB.Plugins.Houses.UI.Activities.CleaningDrinkingSystems;


namespace MILEZO.MOB.Plugins.Houses.UI.Entries
{
    public class HouseCleaningDrinkingSystemEntry : BaseActivityEntry
    {
        public override string ResourceId => "locations/cleaningdrinkingsystems";

        public override Task InvokeAsync(Context context, Bundle bundle = null)
        {
            try
            {
                var activityType = bundle.GetInt(TYPE);
                // When the key is missing this falls back to an empty string, so the edit screen
                // gets "" instead of null.
                var activityId = bundle.GetString(ACTIVITY_ID, string.Empty);
                var requestCode = 0;

                var activity = context as Activity;
                Intent intent = null;

                if (activityType == TYPE_ADD)
                {
                    intent = new Intent(activity, typeof(CleaningDrinkingSystemNewActivity));
                    requestCode = REQUEST_CODE_ADD_ACTIVITY;
                }
                else if (activityType == TYPE_EDIT)
                {
                    intent = new Intent(activity, typeof(CleaningDrinkingSystemEditActivity));
                    // The edit screen reads the id of the log to load from this extra key.
                    intent.PutExtra(CleaningDrinkingSystemEditActivity.BUNDLE_HOUSELOG_ID, activityId);
                    requestCode = REQUEST_CODE_EDIT_ACTIVITY;
                }

                // If the context is not an Activity, the as-cast above leaves this null and the
                // call throws; the catch below then logs the exception.
                activity.StartActivityForResult(intent, requestCode);
            }
            catch (Exception ex)
            {
                D.LogW("Add Activity invocation fail. {0}", ex);
            }
            // All the work above is synchronous, so a completed task is returned even after a
            // logged failure.
            return Task.CompletedTask;
        }
    }
}
