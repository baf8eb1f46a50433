/*
 * Hosts the maintenance edit screen. On a fresh start it reads the maintenance id from the
 * launching intent and puts a MaintenanceEditFragment built with that id into the fragment
 * container. When recreated from saved state, it restores only the id and returns without creating
 * another fragment.
 */
using Android.App;
using Android.OS;
using Android.Views;
using MILEZO.MOB.UI;
using Android.Content.PM;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.Activity.Maintenance {
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/ApplicationTheme", Label = "@string/app_name")]
    public class MaintenanceEditActivity : BaseFragmentActivity {
        /// <summary>
        /// Intent extra key that callers use to pass the maintenance id; OnCreate reads it with
        /// GetStringExtra.
        /// </summary>
        public static readonly string BUNDLE_ID = "maintenanceid";

        private string mId;
        protected override int ContainerResourceId =>
            Resource.Id.fragment_container;

        protected override void OnSaveInstanceState(Bundle outState) {
            base.OnSaveInstanceState(outState);

            // Stored under "mId", the same key OnCreate reads back on recreation.
            outState.PutString("mId", mId);

        }

        protected override void OnCreate(Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_actionbar_view);

            // The fragment is set up only when the inflated layout has the container view;
            // otherwise mId stays null.
            if (FindViewById(ContainerResourceId) != null) {
                if (savedInstanceState != null) {
                    mId = savedInstanceState.GetString("mId");
                    return;
                }

                mId = Intent.GetStringExtra(BUNDLE_ID);

                InitializeFragment(MaintenanceEditFragment.NewInstance(mId));
            }
        }

        protected override void OnDestroy() {
            base.OnDestroy();
        }
    }
}
