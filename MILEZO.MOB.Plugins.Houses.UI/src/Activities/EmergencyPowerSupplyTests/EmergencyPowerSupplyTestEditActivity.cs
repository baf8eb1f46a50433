/*
 * Portrait activity that hosts EmergencyPowerSupplyTestEditFragment in its fragment container. On
 * first creation it reads the record id from the intent extra and creates the fragment. On
 * recreation it only restores the id from saved state and does not create a new fragment.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Houses.UI.Activities.EmergencyPowerSupplyTests
{
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait)]
    public class EmergencyPowerSupplyTestEditActivity : BaseFragmentActivity
    {
        /// <summary>
        /// Intent extra key that callers use to pass the record id.
        /// </summary>
        public static readonly string BUNDLE_HOUSELOG_ID = "emergencypowersupplytestid";

        private string mId;

        protected override int ContainerResourceId => Resource.Id.fragment_container;

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutString("mId", mId);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_actionbar_view);

            // The fragment is set up only when the inflated layout actually has the container
            // view.
            if (FindViewById(ContainerResourceId) != null)
            {
                if (savedInstanceState != null)
                {
                    mId = savedInstanceState.GetString("mId");
                }
                else
                {
                    mId = Intent.GetStringExtra(BUNDLE_HOUSELOG_ID);

                    var fragment = EmergencyPowerSupplyTestEditFragment.NewInstance(mId);
                    InitializeFragment(fragment, null, false);
                }
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
