/*
 * Hosts the fragment that creates a new emergency power supply test for a location. On a fresh
 * start it reads the location id from the intent extra keyed by BUNDLE_ID and places
 * EmergencyPowerSupplyTestNewFragment in the container. On recreation only the id is restored, and
 * no second fragment is created.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Widget;

using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Houses.UI.Activities.EmergencyPowerSupplyTests
{
    [Activity(Theme = "@style/ApplicationTheme",
              Label = "@string/app_name",
              ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class EmergencyPowerSupplyTestNewActivity : BaseFragmentActivity
    {
		/// <summary>
		/// Key under which callers must put the location id in the starting intent.
		/// </summary>
		public static readonly string BUNDLE_ID = "locationd";

        private string mLocationId;

		protected override int ContainerResourceId => Resource.Id.fragment_container;

		protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

			outState.PutString("mLocationId", mLocationId);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

			SetContentView(Resource.Layout.activity_actionbar_view);

            // The fragment is set up only when the inflated layout contains the container view.
            if (FindViewById(ContainerResourceId) != null)
			{
                if (savedInstanceState != null)
                {
                    mLocationId = savedInstanceState.GetString("mLocationId");
                }
                else
                {
                    mLocationId = Intent.GetStringExtra(BUNDLE_ID);

                    var fragment = EmergencyPowerSupplyTestNewFragment.NewInstance(mLocationId);

					InitializeFragment(fragment);
				}
			}
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
