/*
 * Opens the turkey grit feeding add or edit screen when the "turkey/gritfeedings" resource is
 * invoked. The TYPE value in the bundle decides whether the add screen receives a location id or
 * the edit screen receives an activity id.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Plugins.Entries.Activities;
using MILEZO.MOB.Plugins.Productions.UI.Activities.GritFeedings.Add;
using MILEZO.MOB.Plugins.Productions.UI.Activities;
using MILEZO.MOB.Plugins.Productions.UI.Activities.GritFeedings.Edit;
using MOB.Common.Util;

namespace MILEZO.MOB.Plugins.Productions.UI.Entries.TurkeyBroiler
{
    public class TurkeyBroilerGritFeedingEntry : BaseActivityEntry
    {
        #region properties

        public override string ResourceId => "turkey/gritfeedings";

        #endregion

        #region public methods

        public override Task InvokeAsync(Context context, Bundle bundle = null)
        {
            try
            {
                // parse the ActivityEntry bundle first
                int type = bundle.GetInt(TYPE);
                // This defaults to an empty string when the bundle has no activity id. Only the
                // edit branch reads it.
                string activityIdStr = bundle.GetString(ACTIVITY_ID, string.Empty);

                int requestCode = 0;
                // If the context is not an Activity, this cast yields null and the start call
                // below throws. That exception is caught and logged.
                Activity activity = context as Activity;
                Intent intent = null;

                // The add screen needs to know where the new record belongs, so it is given the
                // location id rather than an activity id.
                if (type == TYPE_ADD)
                {
                    string locationIdForAdd = bundle.GetString(LOCATION_ID, string.Empty);

                    intent = new Intent(activity, typeof(TurkeyBroilerGritFeedingAddActivity));
                    intent.PutExtra(BaseAddActivity.BUNDLE_LOCATION_ID, locationIdForAdd);
                    requestCode = REQUEST_CODE_ADD_ACTIVITY;
                }
                else if (type == TYPE_EDIT)
                {
                    intent = new Intent(activity, typeof(TurkeyBroilerGritFeedingEditActivity));
                    intent.PutExtra(BaseEditActivity.BUNDLE_ACTIVITY_ID, activityIdStr);
                    requestCode = REQUEST_CODE_EDIT_ACTIVITY;
                }
                // The add and edit request codes let the caller's OnActivityResult tell the two
                // kinds of result apart.
                activity.StartActivityForResult(intent, requestCode);
            }
            catch (System.Exception e)
            {
                D.LogW("Add Activity invocation fail. {0}", e);
            }
            // A null bundle throws at the first GetInt. Like any other failure here, it is logged,
            // and the returned task still completes.
            return Task.CompletedTask;
        }

        #endregion
    }
}
