/*
 * Hosts the house log screen, locked to portrait: it sets an action-bar layout and, on a fresh
 * start only, puts a new HouseLogFragment into the fragment container under the tag "HouseLog".
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Houses.UI.HouseLog
{
    [Activity(Theme = "@style/ApplicationTheme", ScreenOrientation = ScreenOrientation.Portrait, Label = "@string/app_name")]
    public class HouseLogActivity : BaseFragmentActivity
    {
        protected override int ContainerResourceId => Resource.Id.fragment_container;

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_actionbar_view);

            if (FindViewById(ContainerResourceId) != null)
            {
                // A non-null saved state means the activity is being recreated, so the fragment it
                // held is brought back instead of a new one being created here.
                if (savedInstanceState != null)
                {
                    return;
                }

                var fragment = HouseLogFragment.NewInstance();
                InitializeFragment(fragment, "HouseLog", false);
            }
        }
    }
}
