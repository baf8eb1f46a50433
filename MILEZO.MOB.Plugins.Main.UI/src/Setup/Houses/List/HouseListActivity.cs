/*
 * Shows the house list in a portrait activity and puts a HouseListFragment into the container only
 * on first creation. The Up button closes the activity unless the house list fragment is loading
 * or editing, in which case the base handling runs instead. The back key, while the fragment is
 * editing, switches it back to view mode rather than leaving.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Widget;

namespace MILEZO.MOB.Plugins.Main.UI.Setup.Houses.List
{
    [Activity(Label = "@string/app_name",
              Theme = "@style/ApplicationTheme",
              ScreenOrientation = ScreenOrientation.Portrait,
              WindowSoftInputMode = SoftInput.AdjustResize)]
    public class HouseListActivity : BaseFragmentActivity
    {
        protected override int ContainerResourceId => Resource.Id.fragment_container;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            this.SetContentView(Resource.Layout.activity_actionbar_view);

            // The fragment is added only when there is no saved state; on recreation the fragment
            // manager brings back the existing one, and adding again would stack a duplicate.
            if (this.FindViewById(this.ContainerResourceId) != null && savedInstanceState == null)
            {
                BaseFragment fragment = HouseListFragment.NewInstance();
                this.InitializeFragment(fragment);
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                var fragment = this.GetLastNotNullFragment();
                if(fragment != null)
                {
                    if(fragment is HouseListFragment)
                    {
                        var houseListFragment = fragment as HouseListFragment;
                        // While loading or editing, Up is passed to the base handling and the
                        // activity stays open.
                        if (houseListFragment.IsLoading || houseListFragment.IsEditing)
                        {
                            return base.OnOptionsItemSelected(item);
                        }
                    }
                    // Any other non-null fragment, including one that is not a HouseListFragment,
                    // closes the activity.
                    this.Finish();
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
            // The base result is discarded; the return value depends only on whether editing was
            // left.
            base.InternalBackPressed();
            var fragment = this.GetLastNotNullFragment();
            if(fragment != null && fragment is HouseListFragment)
            {
                var houseListFragment = fragment as HouseListFragment;
                if (houseListFragment.IsEditing)
                {
                    houseListFragment.SetViewMode();
                    return true;
                }
            }
            return false;
        }
    }
}
