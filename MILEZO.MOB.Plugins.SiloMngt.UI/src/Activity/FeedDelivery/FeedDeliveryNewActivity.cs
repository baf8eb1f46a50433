/*
 * Hosts a FeedDeliveryNewFragment for the silo whose id arrives as an intent extra under
 * BUNDLE_ID, and keeps that id across recreation through the saved state.
 */
using Android.App;
using MILEZO.MOB.UI;
using Android.OS;
using Android.Content.PM;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.Activity.FeedDelivery
{
    /// <summary>
    /// Screen for adding a new feed delivery for one silo, whose id is passed in BUNDLE_ID.
    /// </summary>
    [Activity (
        Label = "@string/app_name",
        Theme = "@style/ApplicationTheme",
        ScreenOrientation = ScreenOrientation.Portrait
    )]
    public class FeedDeliveryNewActivity : BaseFragmentActivity
    {
        /// <summary>
        /// Key under which callers put the silo id into the intent that starts this activity.
        /// </summary>
        public static readonly string BUNDLE_ID = "siloid";
        string mSiloId;

        protected override int ContainerResourceId {
            get {
                return Resource.Id.fragment_container;
            }
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutString("mSiloId", mSiloId);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_actionbar_view);

            // Acts only when the layout has the fragment container. On recreation just the id is
            // read back, because the fragment manager restores the fragment itself, while a fresh
            // start creates the fragment.
            if (FindViewById(ContainerResourceId) != null) {
                if (savedInstanceState != null) {
                    mSiloId = savedInstanceState.GetString("mSiloId");
                } else {
                    mSiloId = Intent.GetStringExtra(BUNDLE_ID);
                    var fragment = FeedDeliveryNewFragment.NewInstance(mSiloId);
                    InitializeFragment(fragment, "FeedDelivery");
                }
            }
        }
    }
}
