using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Main.UI.ChangeLog.Overview
{
    [Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ChangeLogOverviewActivity : BaseFragmentActivity
    {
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
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_actionbar_view);

            // Check that the activity is using the layout version with
            // the fragment_container FrameLayout
            if (FindViewById(ContainerResourceId) != null)
            {
                // On restore the saved fragment is brought back by the fragment manager, so adding
                // another here would duplicate it.
                if (savedInstanceState != null)
                {
                    return;
                }

                // Create a new Fragment to be placed in the activity layout
                var newFragment = ChangeLogOverviewFragment.NewInstance();

                // Add the fragment to the 'fragment_container' FrameLayout
                InitializeFragment(newFragment, "ChangeLogOverview");
            }
        }
    }
}
