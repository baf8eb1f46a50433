/*
 * Hosts the house-add screen: it inflates a layout with a fragment container, puts a new
 * HouseAddFragment into it on first creation, and finishes with an OK result when that fragment
 * reports it has closed. The activity is the fragment's ISettingHouseAddListener.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Main.UI.Setup.Houses.Add
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Label = "@string/app_name", Theme = "@style/ApplicationTheme")]
    public class HouseAddActivity : BaseFragmentActivity, ISettingHouseAddListener
    {
        protected override int ContainerResourceId => Resource.Id.fragment_container;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_actionbar_view);

            // Fragments are only set up when the inflated layout actually has the container view.
            if (FindViewById(ContainerResourceId) != null)
            {
                if (savedInstanceState != null)
                {
                    // When the activity is being recreated, Android restores the fragment that was
                    // already added, so adding another one here would put two in the container.
                    return;
                }

                var fragment = HouseAddFragment.NewInstance();
                InitializeFragment(fragment, null, true);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        #region Support Methods
        /// <summary>
        /// The fragment calls this when it closes. Its intent is passed back to the caller as the
        /// OK result, and then this screen finishes.
        /// </summary>
        public void OnHouseAddClosed(object sender, Android.Content.Intent intent)
        {
            SetResult(Result.Ok, intent);
            this.Finish();
        }
        #endregion
    }
}
