using Android.App;
using Android.Content.PM;
using Android.OS;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common;

namespace MILEZO.MOB.Plugins.Main.UI.Email
{
    /// <summary>
    /// Defines email support activity
    /// </summary>
    /// <seealso cref="MILEZO.MOB.UI.BaseFragmentActivity" />
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait)]
    public class EmailSupportActivity : BaseFragmentActivity
    {
        protected override int ContainerResourceId => Resource.Id.fragment_container;

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // should not reselect farm when select opened email activity. 
            SupportReselectFarm = false;

            SetContentView(Resource.Layout.activity_actionbar_view);

            // Check whether the activity is using the layout version with the fragment_container FrameLayout
            if (FindViewById(ContainerResourceId) != null)
            {
                // However if we're being restored from a previous state,
                // then we don't need to do anything and should return or else
                // we could end up with overlapping fragments
                if (savedInstanceState != null)
                    return;

                // Create a new Fragment to be placed in the activity layout
                var fragment = EmailSupportFragment.NewInstance();

                InitializeFragment(fragment);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
