/*
 * Hosts the initial settings screen as a portrait activity. It turns off the base class's
 * reconnection, farm-reselection and notification features, sets a layout with a fragment
 * container, and places an InitialSettingsFragment in that container on a fresh start.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;

using MILEZO.MOB.Plugins.Main.Core.Welcome;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Main.UI.Welcome.InitialSettings {
    [Activity(Label = "@string/app_name", Theme="@style/ApplicationTheme", ScreenOrientation=ScreenOrientation.Portrait, WindowSoftInputMode=Android.Views.SoftInput.AdjustResize)]
    public class InitialSettingsActivity : BaseFragmentActivity {
        protected override int ContainerResourceId { get { return Resource.Id.fragment_container; } }

        protected override void OnSaveInstanceState(Bundle outState) {
            base.OnSaveInstanceState(outState);
        }

        protected override void OnCreate(Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);

            this.SupportReconnection = false;
            this.SupportReselectFarm = false;
            this.SupportNotification = false;

            SetContentView(Resource.Layout.activity_actionbar_view);

            // The fragment is only added when the layout actually provides the container view.
            if(FindViewById(ContainerResourceId) != null) {
                // On recreation, the fragment manager restores the earlier fragment into the
                // container, so adding another would stack a second copy.
                if(savedInstanceState != null) {
                    return;
                }

                InitialSettingsFragment fragment = InitialSettingsFragment.NewInstance();
                this.InitializeFragment(fragment, null, false);
            }
        }

        protected override void OnDestroy() {
			base.OnDestroy();
        }
    }
}
