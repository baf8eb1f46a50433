/*
 * Hosts the form for creating a new disinfection. On first creation it reads a location id from
 * the intent extra named by BUNDLE_ID and places a DisinfectionNewFragment built with that id into
 * the fragment container. On recreation it only reads the id back from the saved bundle.
 */
using Android.App;
using Android.Content.PM;

using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Houses.UI.Activities.Disinfections {
    [Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class DisinfectionNewActivity : BaseFragmentActivity {
        /// <summary>
        /// Callers put the location id in the starting intent under this key.
        /// </summary>
        public static readonly string BUNDLE_ID = "locationd";

        private string mLocationId;

        protected override int ContainerResourceId {
            get {
                return Resource.Id.fragment_container;
            }
        }

        protected override void OnSaveInstanceState(Android.OS.Bundle outState) {
            base.OnSaveInstanceState(outState);

            outState.PutString("mLocationId", mLocationId);
        }

        protected override void OnCreate(Android.OS.Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_actionbar_view);

            // If this activity is not initialized, initalize with base fragment view
            if (FindViewById(ContainerResourceId) != null) {
                // When restoring, no fragment is added, so a second copy is not placed over the
                // one the framework restores.
                if (savedInstanceState != null) {
                    mLocationId = savedInstanceState.GetString("mLocationId");
                } else {
                    mLocationId = Intent.GetStringExtra(BUNDLE_ID);

                    var fragment = DisinfectionNewFragment.NewInstance( mLocationId );
                    InitializeFragment(fragment);
                }
            }
        }

        protected override void OnDestroy() {
            base.OnDestroy();
        }
    }
}
