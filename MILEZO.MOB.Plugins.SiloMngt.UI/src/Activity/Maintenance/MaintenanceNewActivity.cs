/*
 * Hosts the screen for creating a maintenance record for a silo. On a fresh start it reads the
 * silo id from the launching intent and installs a MaintenanceNewFragment built with it. When
 * recreated from saved state, it restores only the silo id and returns without building another
 * fragment.
 */
using Android.App;
using Android.OS;
using MILEZO.MOB.UI;
using Android.Content.PM;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.Activity.Maintenance
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/ApplicationTheme", Label = "@string/app_name")]
    public class MaintenanceNewActivity : BaseFragmentActivity
    {
        /// <summary>
        /// Intent extra key for the silo id; it differs from the edit screen's key, so callers must
        /// use this constant.
        /// </summary>
        public static readonly string BUNDLE_ID = "siloid";

        private string mSiloId;

        protected override int ContainerResourceId => Resource.Id.fragment_container;

        protected override void OnSaveInstanceState(Bundle outState) {
            base.OnSaveInstanceState(outState);

            // Saved under "mSiloId", the key OnCreate reads back on recreation.
            outState.PutString("mSiloId", mSiloId);

        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_actionbar_view);

            // If the layout lacks the container view, nothing is set up and mSiloId stays null.
            if (FindViewById(ContainerResourceId) != null)
            {
                if (savedInstanceState != null) {
                    mSiloId = savedInstanceState.GetString("mSiloId");
                    return;
                }

                mSiloId = Intent.GetStringExtra(BUNDLE_ID);

                var controller = MaintenanceNewFragment.NewInstance(mSiloId);

                // Passes isReplace: true to InitializeFragment, unlike the edit screen.
                InitializeFragment(controller, isReplace: true);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
