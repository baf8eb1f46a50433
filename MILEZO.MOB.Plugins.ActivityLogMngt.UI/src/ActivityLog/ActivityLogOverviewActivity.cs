/*
 * Hosts the activity-log overview fragment and opens the matching activity plugin for editing when
 * the fragment reports a selected log entry.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Core;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Plugins.Entries;
using MILEZO.MOB.UI.Plugins.Entries.Activities;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.UI.ActivityLog {
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ActivityLogOverviewActivity : BaseFragmentActivity, ActivityLogOverviewFragment.IActivityLogOverviewListener {
        protected override int ContainerResourceId {
            get { return Resource.Id.fragment_container; }
        }

        protected override void OnSaveInstanceState(Bundle outState) {
            base.OnSaveInstanceState(outState);
        }

        protected override void OnCreate(Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_actionbar_view);
            // The fragment is added only when the layout has the container and only on a fresh
            // start; after recreation the previously added fragment is used again.
            if (FindViewById(ContainerResourceId) != null) {
                if (savedInstanceState != null) {
                    return;
                }
                var fragment = ActivityLogOverviewFragment.NewInstance();
                InitializeFragment(fragment, "ActivityLogOverview", false);
            }
        }

        public void ActivityLogSelected(string resourceId, string relatedId, string activityId) {
            PluginHost host = AppState.Instance.Container.GetInstance<PluginHost>();
            // Looks up the plugin entry for the resource id; if none is found, the selection does
            // nothing.
            var entry = PluginEntryHelper.FindActivityEntry(host, resourceId);

            if (entry != null) {

                // Move-in and move-out activities open in read-only mode; all other entries can be
                // edited.
                bool isReadOnlyReason = (entry.ResourceId == "broiler/moveins" || entry.ResourceId == "broiler/moveouts");

                Bundle entryBundle = new Bundle();
                entryBundle.PutInt(BaseActivityEntry.TYPE, BaseActivityEntry.TYPE_EDIT);
                entryBundle.PutString(BaseActivityEntry.ACTIVITY_ID, activityId);
                entryBundle.PutBoolean(BaseActivityEntry.READONLY, isReadOnlyReason);

                // The entry is started without awaiting its result.
                entry.InvokeAsync(this, entryBundle).Forget();
            }

        }
    }
}
