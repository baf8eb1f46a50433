/*
 * Hosts the silo log screen in portrait orientation: sets a layout with an action bar and, on a
 * fresh start, places a new SiloLogFragment tagged "SiloLog" in the fragment container.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.SiloLog
{
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait)]
    public class SiloLogActivity : BaseFragmentActivity
    {
        protected override int ContainerResourceId => Resource.Id.fragment_container;

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Set content view
            SetContentView(Resource.Layout.activity_actionbar_view);

            if (FindViewById(ContainerResourceId) != null)
            {
                // On recreation the fragment manager restores the earlier fragment, so adding
                // another one would stack a duplicate.
                if (savedInstanceState != null)
                {
                    return;
                }

                SiloLogFragment siloLogFragment = SiloLogFragment.NewInstance();
                InitializeFragment(siloLogFragment, "SiloLog", false);
            }
        }
    }
}
