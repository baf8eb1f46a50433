/*
 * Plugin entry registered under the resource id "locations/cleanings" that opens the cleaning
 * screens. InvokeAsync reads the request type and activity id from the bundle. It then starts
 * either the new-cleaning activity or the edit activity for a result, with the matching request
 * code. Failures are logged rather than thrown, and the returned task is always already complete.
 */
using System.Threading.Tasks;

using Android.Content;
using Android.OS;

using MOB.Common.Util;
using MILEZO.MOB.Plugins.Houses.UI.Activities.Cleanings;

namespace MILEZO.MOB.Plugins.Houses.UI.Entries
{
    public class HouseCleaningEntry : MILEZO.MOB.UI.Plugins.Entries.Activities.BaseActivityEntry
    {
        #region Properties

        public override string ResourceId
        {
            get { return "locations/cleanings"; }
        }

        #endregion

        #region Methods

        public override Task InvokeAsync(Context context, Bundle bundle = null)
        {
            try
            {
                int type = bundle.GetInt(TYPE);
                // A missing id reads as an empty string.
                string activityId = bundle.GetString(ACTIVITY_ID, string.Empty);

                int requestCode = 0;
                Intent intent = null;

                var activity = context as Android.App.Activity;
                if (type == TYPE_ADD)
                {
                    intent = new Intent(activity, typeof(CleaningNewActivity));
                    requestCode = REQUEST_CODE_ADD_ACTIVITY;
                }
                else if (type == TYPE_EDIT)
                {
                    intent = new Intent(activity, typeof(CleaningEditActivity));
                    // Only the edit path passes the id, under the edit activity's own extra key.
                    intent.PutExtra(CleaningEditActivity.BUNDLE_HOUSELOG_ID, activityId);
                    requestCode = REQUEST_CODE_EDIT_ACTIVITY;
                }

                activity.StartActivityForResult(intent, requestCode);
            }
            catch (System.Exception ex)
            {
                D.LogW("Add Activity invocation fail. {0}", ex);
            }

            return Task.CompletedTask;
        }

        #endregion
    }
}
