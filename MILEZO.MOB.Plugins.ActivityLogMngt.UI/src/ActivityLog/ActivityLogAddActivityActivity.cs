/*
 * Hosts a two-step picker for adding an activity log entry. A category list fragment comes first,
 * and the category callback then brings up an activity list fragment for that category. When an
 * activity is picked, its key is used as a resource id to look up a plugin activity entry, which
 * is invoked in add mode with the related id and this activity as context. A Result.Ok that
 * arrives with request code 201 finishes this host, which closes the picker.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Core.App;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Plugins.Entries;
using MILEZO.MOB.UI.Plugins.Entries.Activities;
using MILEZO.Shared.Plugins.Main.Farm;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.UI.ActivityLog
{
  [Activity(Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/ApplicationTheme")]
  public class ActivityLogAddActivityActivity : MultiFragmentActivity, ActivityLogSelectCategoryFragment.IActivityLogSelectCategoryListener, ActivityLogSelectActivityFragment.IActivityLogSelectActivityListener
  {
    /// <summary>
    /// Only results that carry this code together with Result.Ok close the picker; other request
    /// codes or cancelled results leave it open.
    /// </summary>
    static readonly int REQUEST_CODE_ADD_ACTIVITY = 201;

    protected override int ContainerResourceId
    {
      get { return Resource.Id.fragment_container; }
    }

    protected override void OnCreate(Bundle savedInstanceState)
    {
      base.OnCreate(savedInstanceState);

      this.SetContentView(Resource.Layout.activity_actionbar_view);

      if (this.FindViewById(this.ContainerResourceId) != null)
      {
        // On recreation the fragment manager restores the existing fragments itself, so adding the
        // category fragment again would stack a duplicate.
        if (savedInstanceState != null)
        {
          return;
        }
        var firstFragment = ActivityLogSelectCategoryFragment.NewInstance();
        InitializeFragment(firstFragment, "ActivityLogSelectCategory", false);
      }
    }

    protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
    {
      base.OnActivityResult(requestCode, resultCode, data);
      if (requestCode == ActivityLogAddActivityActivity.REQUEST_CODE_ADD_ACTIVITY && resultCode == Result.Ok)
      {
        this.Finish();
      }
    }

    public void ActivityLogSelectedCategory(ActivityCategoryType type)
    {
      // The category is passed as its int value, which the new fragment stores under its argument
      // key and casts back in OnCreate.
      this.AddToBackStack(ActivityLogSelectActivityFragment.NewInstance((int)type));
    }

    public void ActivityLogSelectedActivity(ActivityCategoryType type, string resourceId, string relatedId)
    {
      this.ShowAddScreen(type, resourceId, relatedId);
    }

    void ShowAddScreen(ActivityCategoryType type, string resourceId, string relatedId)
    {
      var pluginHost = AppState.Instance.Container.GetInstance<PluginHost>();
      var entry = PluginEntryHelper.FindActivityEntry(pluginHost, resourceId);
      // If no entry matches the resource id, the tap does nothing.
      if (entry != null)
      {
        var bundle = new Bundle();
        bundle.PutInt(BaseActivityEntry.TYPE, BaseActivityEntry.TYPE_ADD);
        bundle.PutString(BaseActivityEntry.RELATED_ID, relatedId);
        // The returned task is not awaited here; any outcome of the started screen comes back
        // through OnActivityResult.
        entry.InvokeAsync(this, bundle).Forget();
      }
    }
  }
}
