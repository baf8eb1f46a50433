/*
 * Opens the turkey house-empty add or edit screen when the "turkey/houseempties" resource is
 * invoked. The TYPE value in the bundle selects the screen and decides which id is passed: the
 * location id for adding, the activity id for editing.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Plugins.Entries.Activities;
using MILEZO.MOB.Plugins.Productions.UI.Activities.HousesEmpty.Add;
using MILEZO.MOB.Plugins.Productions.UI.Activities;
using MILEZO.MOB.Plugins.Productions.UI.Activities.HousesEmpty.Edit;
using MOB.Common.Util;

namespace MILEZO.MOB.Plugins.Productions.UI.Entries.TurkeyBroiler
{
    public class TurkeyBroilerHouseEmptyEntry : BaseActivityEntry
    {
        #region properties

        public override string ResourceId => "turkey/houseempties";

        #endregion

        #region public methods

        public override Task InvokeAsync(Context context, Bundle bundle = null)
        {
            try
            {
                // parse the ActivityEntry bundle first
                int type = bundle.GetInt(TYPE);
                // An empty string is the default when the bundle has no activity id.
                string activityIdStr = bundle.GetString(ACTIVITY_ID, string.Empty);

                int requestCode = 0;
                // A context that is not an Activity leaves this null, so the launch fails inside
                // the try and is only logged.
                Activity activity = context as Activity;
                Intent intent = null;

                if (type == TYPE_ADD)
                {
                    string locationIdForAdd = bundle.GetString(LOCATION_ID, string.Empty);

                    // The location id in the bundle falls back to an empty string before it is
                    // forwarded to the add screen.
                    intent = new Intent(activity, typeof(TurkeyBroilerHouseEmptyAddActivity));
                    intent.PutExtra(BaseAddActivity.BUNDLE_LOCATION_ID, locationIdForAdd);
                    requestCode = REQUEST_CODE_ADD_ACTIVITY;
                }
                else if (type == TYPE_EDIT)
                {
                    intent = new Intent(activity, typeof(TurkeyBroilerHouseEmptyEditActivity));
                    intent.PutExtra(BaseEditActivity.BUNDLE_ACTIVITY_ID, activityIdStr);
                    requestCode = REQUEST_CODE_EDIT_ACTIVITY;
                }
                // The request code tells the caller's OnActivityResult whether the add screen or
                // the edit screen returned.
                activity.StartActivityForResult(intent, requestCode);
            }
            catch (System.Exception e)
            {
                D.LogW("Add Activity invocation fail. {0}", e);
            }
            // The returned task is always completed, because every step runs synchronously and
            // exceptions are swallowed after logging.
            return Task.CompletedTask;
        }

        #endregion
    }
}
