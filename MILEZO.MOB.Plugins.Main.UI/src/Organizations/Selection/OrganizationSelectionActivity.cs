/*
 * Hosts the organization selection flow in portrait. On first creation it shows the selection
 * fragment, and when that fragment reports a chosen organization, it pushes the farm fragment for
 * that organization onto the back stack.
 */
using System;

using Android.App;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;


using MILEZO.MOB.UI;
using Android.Content.PM;

namespace MILEZO.MOB.Plugins.Main.UI.Organizations.Selection
{
    [global::Android.App.Activity(ScreenOrientation = ScreenOrientation.Portrait, Label = "@string/app_name", Theme = "@style/ApplicationTheme", WindowSoftInputMode = SoftInput.AdjustResize)]
    public class OrganizationSelectionActivity : MultiFragmentActivity, OrganizationSelectionFragment.IOrganizationSelectionListener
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

            SupportReselectFarm = false;

            SetContentView(Resource.Layout.activity_actionbar_view);

            // Nothing is added when the activity is recreated with saved state, so a new fragment
            // is not stacked on top of the restored ones.
            if (FindViewById(ContainerResourceId) != null)
            {
                if (savedInstanceState != null)
                {
                    return;
                }

                var fragment = OrganizationSelectionFragment.NewInstance();
                InitializeFragment(fragment);
            }
        }

        /// <summary>
        /// Called through IOrganizationSelectionListener; the back stack lets the user go back to
        /// the organization list.
        /// </summary>
        public void OrganizationSelectionNextClicked(String selectedOrganization)
        {
            var fragment = OrganizationSelectionFarmFragment.NewInstance(selectedOrganization);
            AddToBackStack(fragment);
        }
    }
}
