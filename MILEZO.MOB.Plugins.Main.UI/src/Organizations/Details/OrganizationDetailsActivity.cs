/*
 * Hosts the organization details screen in a portrait activity whose window resizes for the soft
 * keyboard, and on a fresh start places a new OrganizationDetailsFragment into the
 * fragment_container view.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Content.PM;

using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Main.UI.Organizations.Details
{
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name",
        WindowSoftInputMode = SoftInput.AdjustResize, ScreenOrientation = ScreenOrientation.Portrait)]

    public class OrganizationDetailsActivity : BaseFragmentActivity
    {
        protected override int ContainerResourceId
        {
            get { return Resource.Id.fragment_container; }
        }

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
                if (savedInstanceState != null)
                {
                    // After a configuration change or process restore, Android's fragment manager
                    // brings back the earlier fragment itself, so adding another one here would
                    // stack a duplicate.
                    return;
                }

                OrganizationDetailsFragment fragment = OrganizationDetailsFragment.NewInstance();
                InitializeFragment(fragment);
            }
        }
    }
}
