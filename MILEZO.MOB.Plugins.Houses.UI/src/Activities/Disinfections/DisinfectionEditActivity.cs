/*
 * Hosts the disinfection edit screen as a portrait activity that places a DisinfectionEditFragment
 * into its fragment container. The id comes from the launching intent on first creation. It is
 * kept in the saved-state bundle across recreation.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Houses.UI.Activities.Disinfections
{
    [Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class DisinfectionEditActivity : BaseFragmentActivity
    {
        /// <summary>
        /// Must match a view in activity_actionbar_view. OnCreate checks for it before doing
        /// anything.
        /// </summary>
        protected override int ContainerResourceId => Resource.Id.fragment_container;

        public static readonly string BUNDLE_HOUSELOG_ID = "disinfectionid";

        #region MyRegion

        private string mId;

        #endregion

        #region Activity LifeCycle

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Same key that OnCreate reads back on recreation.
            outState.PutString("mId", mId);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_actionbar_view);

            if (FindViewById(ContainerResourceId) != null) {
                // On recreation the fragment manager restores the fragment already added, so only
                // mId is read back and no second fragment is created.
                if (savedInstanceState != null) {
                    mId = savedInstanceState.GetString("mId");
                }
                else {
                    // Callers pass the disinfection id under BUNDLE_HOUSELOG_ID.
                    mId = Intent.GetStringExtra(BUNDLE_HOUSELOG_ID);

                    var fragment = DisinfectionEditFragment.NewInstance(mId);

                    InitializeFragment(fragment);
                }
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        #endregion
    }
}
