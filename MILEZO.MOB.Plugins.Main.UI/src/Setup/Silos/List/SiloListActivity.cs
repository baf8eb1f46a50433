/*
 * Hosts the silo list screen. On first creation it puts a SiloListFragment into the layout's
 * fragment container. It decides how the action bar home button and back presses behave from the
 * state of the top fragment. While the list is loading or editing, home goes to the base activity;
 * otherwise home finishes the activity. Back, after the base handling, switches an editing list
 * back to view mode and returns true.
 */
using Android.OS;
using Android.App;
using Android.Views;
using Android.Content.PM;
using System.Collections.Generic;
using Android.Support.V4.App;

using MILEZO.MOB.UI;
using MILEZO.MOB.Core.ResourcesData;
using MILEZO.MOB.Data.Silos;
using Android.Runtime;


namespace MILEZO.MOB.Plugins.Main.UI.Setup.Silos.List
{
    [Activity(Theme = "@style/ApplicationTheme", WindowSoftInputMode = SoftInput.AdjustResize, ScreenOrientation = ScreenOrientation.Portrait, Label = "@string/app_name")]
    public class SiloListActivity : BaseFragmentActivity
    {
        protected override int ContainerResourceId
        {
            get { return Resource.Id.fragment_container; }
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_actionbar_view);

            // The fragment is only added when the layout has the container and there is no saved
            // state. After a recreation the fragment manager restores the existing fragment, so
            // adding it again would stack a second copy.
            if (FindViewById(ContainerResourceId) != null && savedInstanceState == null)
            {
                // Create an instance of BaseFragment
                MILEZO.MOB.UI.BaseFragment fragment = SiloListFragment.NewInstance();

                InitializeFragment(fragment);
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == global::Android.Resource.Id.Home)
            {
                Android.Support.V4.App.Fragment baseFragment = GetLastNotNullFragment();
                if (baseFragment != null)
                {
                    // A loading or editing list keeps the screen open here and leaves home to the
                    // base class.
                    if(baseFragment is SiloListFragment)
                    {
                        SiloListFragment fragment = baseFragment as SiloListFragment;
                        if (fragment.IsLoading || fragment.IsEditing)
                        {
                            return base.OnOptionsItemSelected(item);
                        }
                    }

                    // Any other non-null top fragment, or an idle list, closes the activity; with
                    // no fragment at all the base class handles the item.
                    Finish();
                    return true;
                }
            }

            return base.OnOptionsItemSelected(item);
        }

        protected override bool HandleOnHomeClicked()
        {
            return false;
        }

        protected override bool InternalBackPressed()
        {
            // The base handling runs first, whatever state the fragment is in.
            base.InternalBackPressed();

            Android.Support.V4.App.Fragment currentFragment = GetLastNotNullFragment();
            if (currentFragment != null && currentFragment is SiloListFragment)
            {
                SiloListFragment fragment = currentFragment as SiloListFragment;
                if (fragment.IsEditing)
                {
                    fragment.SetViewMode();

                    return true;
                }
            }

            return false;
        }
    }
}
