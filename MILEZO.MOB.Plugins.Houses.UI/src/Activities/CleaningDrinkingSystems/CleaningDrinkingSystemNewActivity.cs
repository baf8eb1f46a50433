/*
 * Hosts the fragment that creates a new cleaning-drinking-system record for a location. On first
 * creation it reads the location id from the launching intent under BUNDLE_ID and puts a
 * new-record fragment in the container. After recreation it only restores the id from its own
 * saved state and installs no fragment.
 */
using Android.App;
using Android.OS;

using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Houses.UI.Activities.CleaningDrinkingSystems
{
    [Activity(Theme = "@style/ApplicationTheme",
        Label = "@string/app_name",
        ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class CleaningDrinkingSystemNewActivity : BaseFragmentActivity
    {
        /// <summary>
        /// Callers put the location id in the intent under this key.
        /// </summary>
        public static readonly string BUNDLE_ID = "locationd";

        string mLocationId;

        protected override int ContainerResourceId
        {
            get
            {
                return Resource.Id.fragment_container;
            }
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            outState.PutString("mLocationId", mLocationId);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_actionbar_view);

            // Nothing is set up when the layout has no fragment container.
            if (FindViewById(ContainerResourceId) != null)
            {
                if (savedInstanceState != null)
                {
                    mLocationId = savedInstanceState.GetString("mLocationId");
                }
                else // new
                {
                    mLocationId = Intent.GetStringExtra(BUNDLE_ID);

                    var fragment = CleaningDrinkingSystemNewFragment.NewInstance(mLocationId);

                    // The id is passed on through the fragment's factory method.
                    InitializeFragment(fragment, null, true);
                }
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
