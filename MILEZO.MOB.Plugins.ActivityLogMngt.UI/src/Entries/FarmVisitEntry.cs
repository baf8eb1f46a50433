/*
 * Activity entry for farm visits, registered under the resource id "farms/visits". InvokeAsync
 * reads the mode from the bundle. It then starts either the new-visit screen with the farm id or
 * the edit screen with the activity id, with the result returned to the calling activity.
 */
using Android.Content;
using MILEZO.MOB.Plugins.ActivityLogMngt.UI.Activity;
using MILEZO.MOB.UI.Plugins.Entries.Activities;
using MOB.Common.Util;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.UI.Entries
{
  public class FarmVisitEntry : BaseActivityEntry
  {
    public override string ResourceId
    {
      get { return "farms/visits"; }
    }

    public override Task InvokeAsync(Context context, Android.OS.Bundle bundle = null)
    {
      try
      {
        var invokeType = bundle.GetInt(TYPE);
        var relatedId = bundle.GetString(RELATED_ID, string.Empty); // farm id
        var id = bundle.GetString(ACTIVITY_ID, string.Empty); // activity id
        var reqCode = 0;

        // The caller's context must be an Activity so that the result comes back to its
        // OnActivityResult.
        var activity = context as Android.App.Activity;
        Intent intent = null;
        if (invokeType == TYPE_ADD)
        {
          intent = new Intent(activity, typeof(VisitNewActivity));
          intent.PutExtra(VisitNewActivity.BUNDLE_FARM_ID, relatedId);
          reqCode = REQUEST_CODE_ADD_ACTIVITY;
        }
        else if (invokeType == TYPE_EDIT)
        {
          intent = new Intent(activity, typeof(VisitEditActivity));
          intent.PutExtra(VisitEditActivity.BUNDLE_FARMLOG_ID, id);
          reqCode = REQUEST_CODE_EDIT_ACTIVITY;
        }
        activity.StartActivityForResult(intent, reqCode);
      }
      catch (System.Exception ex)
      {
        D.LogW("Add Activity invocation fail. {0}", ex);
      }
      // All the work is synchronous, so a completed task is returned; exceptions are logged rather
      // than surfaced to the caller.
      return Task.CompletedTask;
    }
  }
}
