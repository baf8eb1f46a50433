/*
 * Hosts the house-edit screen for one location. The location id comes in as an intent extra and is
 * handed to a new HouseEditFragment. The id is kept across recreation through the saved state.
 * When the fragment reports it has closed, the activity returns an OK result with the fragment's
 * intent and finishes.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;

using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Property;

using MOB.Common.Error;
using SimpleInjector;
using static MILEZO.MOB.Core.Resources.Strings;

namespace MILEZO.MOB.Plugins.Main.UI.Setup.Houses.Edit
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Label = "@string/app_name", Theme = "@style/ApplicationTheme")]
    public class HouseEditActivity : BaseFragmentActivity, ISettingHouseEditListener
    {
        /// <summary>
        /// Intent extra key that callers use to pass the id of the location to edit.
        /// </summary>
        public static readonly string BUNDLE_HOUSE_ID = "locationid";
        private string mLocationId;

        protected override int ContainerResourceId => Resource.Id.fragment_container;

        #region Android Activity Lifecycle
        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // The id is saved under its own key so it can be read back in OnCreate after
            // recreation.
            outState.PutString("mLocationId", this.mLocationId);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_actionbar_view);

            if (FindViewById(ContainerResourceId) != null)
            {
                if (savedInstanceState != null)
                {
                    // On recreation only the id is restored. Android restores the existing
                    // fragment itself, so a new one is not created.
                    this.mLocationId = savedInstanceState.GetString("mLocationId");
                    return;
                }

                // The id is read from the launching intent. It is null if the caller did not
                // supply the extra.
                this.mLocationId = Intent.GetStringExtra(HouseEditActivity.BUNDLE_HOUSE_ID);
                BaseFragment fragment = HouseEditFragment.NewInstance(mLocationId);
                InitializeFragment(fragment, null, false);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
        #endregion

        /// <summary>
        /// Called by HouseEditFragment after a successful save. The fragment's intent becomes the
        /// OK result and the activity finishes.
        /// </summary>
        public void OnHouseEditClosed(object sender, Intent intent)
        {
            SetResult(Result.Ok, intent);
            this.Finish();
        }
    }
}
