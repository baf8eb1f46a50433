/*
 * Hosts the productions overview screen for one location. On a fresh start it reads the location
 * id from the launching intent and installs a ProductionsOverviewFragment built from it in the
 * fragment container. On recreation it only restores the id and leaves the fragment already in
 * place.
 */
using MILEZO.MOB.UI;

using Android.App;
using Android.Content.PM;
using Android.OS;

namespace MILEZO.MOB.Plugins.Productions.UI.Overview
{
    [Activity(Label = "@string/app_name",
			Theme = "@style/ApplicationTheme",
			ScreenOrientation = ScreenOrientation.Portrait)]
    public class ProductionsOverviewActivity : MultiFragmentActivity
    {
        public static readonly string BUNDLE_TAG_LOCATION_ID = "LocationId";

        private string mSelectedLocation;

        protected override int ContainerResourceId { get { return Resource.Id.fragment_container; } }
        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutString("mSelectedLocation", mSelectedLocation);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_actionbar_view);

            // Work is done only when the inflated layout really contains the fragment container.
            if (FindViewById(ContainerResourceId) != null)
            {
                if (savedInstanceState != null)
                {
                    mSelectedLocation = savedInstanceState.GetString("mSelectedLocation");
                    // Returning here keeps a second fragment from being added on top of the
                    // restored one.
                    return;
                }

                mSelectedLocation = Intent.GetStringExtra(BUNDLE_TAG_LOCATION_ID);
                var _fragment = ProductionsOverviewFragment.NewInstance(mSelectedLocation);

                InitializeFragment (_fragment, null, true);
            }
        }
    }
}
