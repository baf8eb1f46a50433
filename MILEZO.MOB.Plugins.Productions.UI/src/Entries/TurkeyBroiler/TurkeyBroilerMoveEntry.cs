/*
 * Starts the turkey move add or edit screen for a result. It reads the mode, record id and
 * location from the bundle and tags the launch with the add or edit request code.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using MILEZO.MOB.UI.Plugins.Entries.Activities;
using MOB.Common.Util;

namespace MILEZO.MOB.Plugins.Productions.UI.Entries.TurkeyBroiler
{
    /// <summary>
    /// Opens the turkey move add or edit screen, chosen by the bundle's TYPE value.
    /// </summary>
    public class TurkeyBroilerMoveEntry : BaseActivityEntry
    {
        public override string ResourceId => "turkey/moves";

        public override Task InvokeAsync(Context context, Bundle bundle = null)
        {
            try
            {
                var type = bundle.GetInt(TYPE);
                // Defaults to an empty string when absent; read up front although only the edit
                // branch uses it.
                var activityId = bundle.GetString(ACTIVITY_ID, string.Empty);
                var requestCode = 0;

                var activity = context as Activity;
                Intent intent = null;

                if (type == TYPE_ADD)
                {
                    // Read only for adds; an absent key gives an empty string.
                    var locationId = bundle.GetString(LOCATION_ID, string.Empty);

                    intent = new Intent(activity, typeof(Activities.Moves.Add.TurkeyBroilerMoveAddActivity));
                    intent.PutExtra(Activities.BaseAddActivity.BUNDLE_LOCATION_ID, locationId);
                    // Comes back with the result in the calling activity's OnActivityResult.
                    requestCode = REQUEST_CODE_ADD_ACTIVITY;
                }
                else if (type == TYPE_EDIT)
                {
                    intent = new Intent(activity, typeof(Activities.Moves.Edit.TurkeyBroilerMoveEditActivity));
                    intent.PutExtra(Activities.BaseEditActivity.BUNDLE_ACTIVITY_ID, activityId);
                    requestCode = REQUEST_CODE_EDIT_ACTIVITY;
                }

                activity.StartActivityForResult(intent, requestCode);

            }
            catch (Exception ex)
            {
                D.LogW("Add Activity invocation fail. {0}", ex);
            }

            // Finished on every path; an exception is logged, not surfaced through the task.
            return Task.CompletedTask;
        }

    }
}
