/*
 * Opens the turkey campylobacter add or edit screen when the "turkey/campylobacters" resource is
 * invoked. The TYPE value in the bundle picks the screen, and either the location id or the
 * activity id goes along with it as an extra.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Plugins.Entries.Activities;
using MOB.Common.Util;
using MILEZO.MOB.Plugins.Productions.UI.Activities.Campylobacters.Add;
using MILEZO.MOB.Plugins.Productions.UI.Activities;
using MILEZO.MOB.Plugins.Productions.UI.Activities.Campylobacters.Edit;

namespace MILEZO.MOB.Plugins.Productions.UI.Entries.TurkeyBroiler
{
    public class TurkeyBroilerCampylobacterEntry : BaseActivityEntry
    {
        #region properties

        public override string ResourceId => "turkey/campylobacters";

        #endregion

        #region public methods

        public override Task InvokeAsync(Context context, Bundle bundle = null)
        {
            try
            {
                // parse the ActivityEntry bundle first
                int type = bundle.GetInt(TYPE);
                // The activity id defaults to an empty string and is used only by the edit branch.
                string activityIdStr = bundle.GetString(ACTIVITY_ID, string.Empty);

                int requestCode = 0;
                // A context that is not an Activity makes this null, so the later
                // StartActivityForResult call throws. The catch below logs that exception.
                Activity activity = context as Activity;
                Intent intent = null;

                // For TYPE_ADD the location id goes with the intent. For TYPE_EDIT it is the id of
                // the activity being edited.
                if (type == TYPE_ADD)
                {
                    string locationIdForAdd = bundle.GetString(LOCATION_ID, string.Empty);

                    intent = new Intent(activity, typeof(TurkeyBroilerCampylobacterAddActivity));
                    intent.PutExtra(BaseAddActivity.BUNDLE_LOCATION_ID, locationIdForAdd);
                    requestCode = REQUEST_CODE_ADD_ACTIVITY;
                }
                else if (type == TYPE_EDIT)
                {
                    intent = new Intent(activity, typeof(TurkeyBroilerCampylobacterEditActivity));
                    intent.PutExtra(BaseEditActivity.BUNDLE_ACTIVITY_ID, activityIdStr);
                    requestCode = REQUEST_CODE_EDIT_ACTIVITY;
                }
                // The request code lets the calling activity's OnActivityResult tell a returning
                // add screen from an edit screen.
                activity.StartActivityForResult(intent, requestCode);
            }
            catch (System.Exception e)
            {
                D.LogW("Add Activity invocation fail. {0}", e);
            }
            // All of the work is synchronous, so a completed task is returned even after a logged
            // failure.
            return Task.CompletedTask;
        }

        #endregion
    }
}
