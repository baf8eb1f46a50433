/*
 * Opens the add or edit screen for an emergency power supply test log. The screen class depends on
 * the TYPE integer in the bundle, and edit also hands over the log id. The activity is started for
 * a result, with a request code telling add from edit. Exceptions, such as those from a null
 * bundle or a non-Activity context, are logged as warnings and never reach the caller.
 */
using Android.App;
using Android.Content;
using Android.OS;
using MILEZO.MOB.UI.Plugins.Entries.Activities;
using MOB.Common.Util;
using System;
using System.Threading.Tasks;
using MILEZO.MOB.Plugins.Houses.UI.Activities.EmergencyPowerSupplyTests;

namespace MILEZO.MOB.Plugins.Houses.UI.Entries
{
    public class HouseEmergencyPowerSupplyTestEntry : BaseActivityEntry
    {
        public override string ResourceId => "locations/emergencypowersupplytest";

        public override Task InvokeAsync(Context context, Bundle bundle = null)
        {
            try
            {
                var activityType = bundle.GetInt(TYPE);
                // A missing id key yields an empty string rather than null.
                var activityId = bundle.GetString(ACTIVITY_ID, string.Empty);
                var requestCode = 0;

                var activity = context as Activity;
                Intent intent = null;

                if (activityType == TYPE_ADD)
                {
                    intent = new Intent(activity, typeof(EmergencyPowerSupplyTestNewActivity));
                    requestCode = REQUEST_CODE_ADD_ACTIVITY;
                }
                else if (activityType == TYPE_EDIT)
                {
                    intent = new Intent(activity, typeof(EmergencyPowerSupplyTestEditActivity));
                    // The edit activity looks up the log to edit using this extra.
                    intent.PutExtra(EmergencyPowerSupplyTestEditActivity.BUNDLE_HOUSELOG_ID, activityId);
                    requestCode = REQUEST_CODE_EDIT_ACTIVITY;
                }

                // The request code lets the caller's result handler tell whether the add screen or
                // the edit screen returned.
                activity.StartActivityForResult(intent, requestCode);
            }
            catch (Exception ex)
            {
                D.LogW("Add Activity invocation fail. {0}", ex);
            }
            // Nothing is awaited, so the method always hands back an already completed task.
            return Task.CompletedTask;
        }
    }
}
