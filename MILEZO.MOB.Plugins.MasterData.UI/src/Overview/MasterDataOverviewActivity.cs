/*
 * Portrait activity that shows the overview of one master-data resource, whose id arrives in the
 * launching intent under BUNDLE_RESOURCE_ID. On a fresh start, OnCreate reads that id and places a
 * MasterDataOverviewFragment built with it. When the activity is recreated, it reads the id back
 * from saved state under "mResourceId" and adds no fragment. The other lifecycle overrides only
 * call the base class.
 */
using System.Text;

using Android.App;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.MasterData.UI.Overview
{
    [Activity(
        Theme = "@style/ApplicationTheme",
        Label = "@string/app_name",
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class MasterDataOverviewActivity : BaseFragmentActivity
    {
        /// <summary>
        /// Intent extra key that callers must use; MasterDataListFragment puts the tapped row's Id
        /// under it.
        /// </summary>
        public static readonly string BUNDLE_RESOURCE_ID = "resourceId";

        private string mResourceId;

        protected override int ContainerResourceId => Resource.Id.fragment_container;

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Saved under "mResourceId", a key separate from the intent extra, and read back only
            // on recreation.
            outState.PutString("mResourceId", mResourceId);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_actionbar_view);

            if (FindViewById(ContainerResourceId) != null)
            {
                if (savedInstanceState != null)
                {
                    // Activity recreated, reconnect to restored fragments
                    mResourceId = savedInstanceState.GetString("mResourceId");
                    return;
                }

                // If the intent lacks the extra, GetStringExtra returns null and the fragment is
                // built with a null id.
                mResourceId = Intent.GetStringExtra(BUNDLE_RESOURCE_ID);

                MasterDataOverviewFragment fragment =
                    MasterDataOverviewFragment.NewInstance(mResourceId);
                InitializeFragment(fragment, null);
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
