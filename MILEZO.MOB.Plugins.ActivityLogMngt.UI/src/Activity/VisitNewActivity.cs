/*
 * Hosts the new-visit screen. On a fresh start it takes the farm id from the launching intent,
 * creates a VisitNewFragment for it and places it in the fragment container. On recreation it
 * restores only the farm id and adds no fragment.
 */
using MILEZO.MOB.UI;
using Android.App;
using Android.OS;
using Android.Content.PM;
using Android.Runtime;

using SimpleInjector;

using MILEZO.MOB.Plugins.ActivityLogMngt.Core.Activities.Visits;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.UI.Activity
{
    [Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class VisitNewActivity : BaseFragmentActivity
    {
        /// <summary>
        /// Intent extra key under which callers pass the farm id for the new visit.
        /// </summary>
        public static readonly string BUNDLE_FARM_ID = "farmid";

        string mFarmId;

        #region --- Overrides ---

        protected override int ContainerResourceId { get { return Resource.Id.fragment_container; } }

        #endregion

        #region --- Lifecycle ---

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Keeps the farm id across recreation; OnCreate reads it back from this key.
            outState.PutString("mFarmId", mFarmId);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_actionbar_view);

            // Nothing is set up if the layout lacks the container, and mFarmId then stays null.
            if (FindViewById(ContainerResourceId) != null)
            {
                if (savedInstanceState != null)
                {
                    mFarmId = savedInstanceState.GetString("mFarmId");
                }
                else
                {
                    mFarmId = Intent.GetStringExtra(BUNDLE_FARM_ID);

                    var f = VisitNewFragment.NewInstance(mFarmId);

                    // The third argument is true here, while VisitEditActivity passes false.
                    InitializeFragment(f, null, true);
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
