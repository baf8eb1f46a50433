/*
 * Hosts the silo detail screen in a portrait-only activity. On a fresh start it reads the resource
 * id and element id from the launching intent and hands both to a new SiloDetailFragment in the
 * layout's fragment container. On recreation it only restores the two ids from the saved bundle
 * and adds no fragment. The lifecycle overrides just forward to the base class.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.Detail
{
    [Activity(Theme = "@style/ApplicationTheme", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait)]
    public class SiloDetailActivity : BaseFragmentActivity
    {
		/// <summary>
        /// Bundle with the resource Id.
        /// </summary>
        public static readonly string BUNDLE_RESOURCE_ID = "resourceId";
        
        /// <summary>
        /// Bundle with the Id of the element which should be displayed.
        /// </summary>
        public static readonly string BUNDLE_ID = "id";
        
        protected override int ContainerResourceId
        {
            get { return Resource.Id.fragment_container; }
        }
        
        private string mResourceId;
        private string mId;

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // These keys differ from the BUNDLE_* intent extra keys; OnCreate reads the same
            // "mResourceId" and "mId" keys back.
            outState.PutString("mResourceId", mResourceId);
            outState.PutString("mId", mId);
        }
        
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_actionbar_view);

            // Setup runs only when the inflated layout has the container view; otherwise both ids
            // stay null and no fragment is added.
            if (FindViewById(ContainerResourceId) != null)
            {
                if (savedInstanceState != null)
                {
                    mResourceId = savedInstanceState.GetString("mResourceId");
                    mId = savedInstanceState.GetString("mId");
                    // Returning here avoids adding a second fragment over the one the framework
                    // restores with the activity.
                    return;
                }
                
                mResourceId = Intent.GetStringExtra(BUNDLE_RESOURCE_ID);
                mId = Intent.GetStringExtra(BUNDLE_ID);
                
                var f = SiloDetailFragment.NewInstance(mResourceId, mId);
                InitializeFragment(f, null, false);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        protected override void OnStart()
        {
            base.OnStart();
        }

        protected override void OnStop()
        {
            base.OnStop();
        }
        
        protected override void OnResume()
        {
            base.OnResume();
        }

        protected override void OnPause()
        {
            base.OnPause();
        }
    }
}
