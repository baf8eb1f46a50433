/*
 * A portrait-only activity that shows FarmSettingsFragment inside fragment_container.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Main.UI.Farms.Settings
{
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan)]
    public class FarmSettingsActivity : BaseFragmentActivity
    {
        protected override int ContainerResourceId => Resource.Id.fragment_container;

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SupportReselectFarm = false;
            SetContentView(Resource.Layout.activity_actionbar_view);

            // The fragment is only added when the inflated layout actually contains the container.
            if (FindViewById(ContainerResourceId) != null)
            {
                if (savedInstanceState != null)
                {
                    // On re-creation the fragment manager has already restored the earlier
                    // fragment, so adding a new one would create a duplicate.
                    return;
                }

                var farmSettings = FarmSettingsFragment.NewInstance();
                InitializeFragment(farmSettings);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
