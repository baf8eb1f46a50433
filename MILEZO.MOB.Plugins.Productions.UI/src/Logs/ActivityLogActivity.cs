/*
 * Hosts the activity log screen for one location and one production type. On first creation it
 * reads both values from the launching intent, builds an ActivityLogFragment from them and places
 * it in the container view. On re-creation it only restores the two values from the saved bundle
 * and adds no new fragment. The values saved in OnSaveInstanceState are what make that restore
 * possible.
 */
using Android.App;
using Android.OS;
using MILEZO.MOB.UI;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Plugins.Productions.UI.Logs
{
    [Activity(Theme = "@style/ApplicationTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Label = "@string/app_name")]
    public class ActivityLogActivity : BaseFragmentActivity
    {
        private string mLocationId;
        private int mProductionType;

        /// <summary>
        /// Intent extra keys. The overview helpers put the location id under BUNDLE_ID and the
        /// production type, cast to int, under BUNDLE_PRODUCTION_TYPE.
        /// </summary>
        public static readonly string BUNDLE_ID = "locationid";
        public static readonly string BUNDLE_PRODUCTION_TYPE = "production_type";

        protected override int ContainerResourceId => Resource.Id.fragment_container;

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // These state keys differ from the intent extra keys, and OnCreate reads them back
            // under the same names.
            outState.PutString("mLocationId", mLocationId);
            outState.PutInt("mProductionType", mProductionType);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_actionbar_view);
            // The fields are set and the fragment is added only when the inflated layout holds the
            // container view.
            if ((FindViewById(ContainerResourceId)) != null)
            {
                if (savedInstanceState != null)
                {
                    mLocationId = savedInstanceState.GetString("mLocationId");
                    mProductionType = savedInstanceState.GetInt("mProductionType");
                }
                else
                {
                    mLocationId = Intent.GetStringExtra(BUNDLE_ID);
                    // A missing extra yields 0, which is then cast to ProductionType.
                    mProductionType = Intent.GetIntExtra(BUNDLE_PRODUCTION_TYPE, 0);
                    var fragment = ActivityLogFragment.NewInstance((ProductionType)mProductionType, mLocationId);
                    InitializeFragment(fragment, "ActivityLog", false);
                }
            }
        }
    }
}
