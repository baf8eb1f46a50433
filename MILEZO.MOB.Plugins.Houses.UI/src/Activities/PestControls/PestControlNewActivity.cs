/*
 * Hosts the screen for adding a pest control entry by placing a PestControlNewFragment into the
 * fragment container of a portrait activity. On a fresh start the location id is read from the
 * launching intent and passed to the fragment. On recreation the id is restored from saved state,
 * and no new fragment is created.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;

using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Houses.UI.Activities.PestControls
{
    /// <summary>
    /// Activity that hosts the fragment for adding a pest control entry
    /// </summary>
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait)]
    public class PestControlNewActivity : BaseFragmentActivity
    {
        #region Variables

        /// <summary>
        /// Intent extra key under which a caller passes the id of the location the new entry
        /// belongs to.
        /// </summary>
        public static readonly string BUNDLE_ID = "locationd";

        string mLocationId;

        #endregion

        #region Properties

        protected override int ContainerResourceId
        {
            get { return Resource.Id.fragment_container; }
        }

        #endregion

        #region Methods

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            outState.PutString("mLocationId", mLocationId);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_actionbar_view);

            if (FindViewById(ContainerResourceId) != null)
            {
                if (savedInstanceState != null)
                {
                    mLocationId = savedInstanceState.GetString("mLocationId");
                    // Returning here avoids adding another fragment on top of the one restored
                    // with the activity.
                    return;
                }

                mLocationId = Intent.GetStringExtra(BUNDLE_ID);

                BaseFragment fragment = PestControlNewFragment.NewInstance(mLocationId);
                InitializeFragment(fragment, null, true);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        #endregion
    }
}
