/*
 * Opens a broiler move-in screen from a request bundle. TYPE_ADD starts the add activity with a
 * location id, and TYPE_EDIT starts the edit activity with the record id. Each is started for a
 * result with its own request code. Exceptions are logged and swallowed, and the returned task is
 * always already complete.
 */
using System;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.OS;

using MILEZO.MOB.Plugins.Productions.UI.Activities;
using MILEZO.MOB.Plugins.Productions.UI.Activities.MoveIns.Add;
using MILEZO.MOB.Plugins.Productions.UI.Activities.MoveIns.Edit;
using MILEZO.MOB.UI.Plugins.Entries.Activities;

using MOB.Common.Util;

namespace MILEZO.MOB.Plugins.Productions.UI.Entries.ChickenBroiler
{
    public class ChickenBroilerMoveInEntry : BaseActivityEntry
    {
        /// <summary>
        /// Route key by which this entry is looked up.
        /// </summary>
        public override string ResourceId
        {
            get
            {
                return "broiler/moveins";
            }
        }

        public override Task InvokeAsync(Context context, Bundle bundle = null)
        {
            try
            {
                // The bundle must be present. A null bundle throws here, and the catch below only
                // logs it.
                int requestType = bundle.GetInt(TYPE);
                string id = bundle.GetString(ACTIVITY_ID, string.Empty);

                int requestCode = 0;
                // Starting for a result needs an Activity, so the context is cast to one.
                Activity activity = context as Activity;
                Intent intent = null;
                if (requestType == TYPE_ADD)
                {
                    string locationId = bundle.GetString(LOCATION_ID, string.Empty);
                    intent = new Intent(activity, typeof(ChickenBroilerMoveInAddActivity));
                    intent.PutExtra(BaseAddActivity.BUNDLE_LOCATION_ID, locationId);
                    requestCode = REQUEST_CODE_ADD_ACTIVITY;
                } else if (requestType == TYPE_EDIT)
                {
                    intent = new Intent(activity, typeof(ChickenBroilerMoveInEditActivity));
                    intent.PutExtra(BaseEditActivity.BUNDLE_ACTIVITY_ID, id);
                    requestCode = REQUEST_CODE_EDIT_ACTIVITY;
                }
                // The request code tells the caller's result handler whether an add or an edit
                // came back.
                activity.StartActivityForResult(intent, requestCode);
            } catch (Exception e)
            {
                D.LogW("Add Activity invocation fail. {0}", e);
            }
            return Task.CompletedTask;
        }
    }
}
