/*
 * Hosts a master-data detail screen: on first creation it reads a resource path and a record id
 * from the launching intent and picks a detail fragment for that path. It then installs the
 * fragment in the layout's container. When the activity is recreated, both values come back from
 * the saved bundle and no fragment is built on that path. The remaining lifecycle overrides only
 * call their base methods.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.MasterData.UI.Detail.Edit
{
    [Activity(Label = "@string/app_name",
        Theme = "@style/ApplicationTheme",
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class MasterDataDetailActivity : MOB.UI.BaseFragmentActivity
    {

        /// <summary>
        /// Intent extra keys that callers must use to pass the resource path and the record id to
        /// this activity.
        /// </summary>
        public static readonly string BUNDLE_RESOURCE_ID = "resourceId";
        public static readonly string BUNDLE_ID = "id";

        string mResourceId;
        string mId;

        protected override int ContainerResourceId { get { return Resource.Id.fragment_container; } }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // These are stored under their own keys, separate from the intent extra keys, and
            // OnCreate reads them back under the same keys.
            outState.PutString("mResourceId", mResourceId);
            outState.PutString("mId", mId);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_actionbar_view);

            // Setup runs only when the inflated layout contains the container view; otherwise both
            // fields stay null and no fragment is shown.
            if (null != FindViewById(ContainerResourceId))
            {
                // On recreation only the two fields are restored, and InitializeFragment is not
                // called.
                if (savedInstanceState != null)
                {
                    mResourceId = savedInstanceState.GetString("mResourceId");
                    mId = savedInstanceState.GetString("mId");
                }
                else
                {
                    mResourceId = Intent.GetStringExtra(BUNDLE_RESOURCE_ID);
                    mId = Intent.GetStringExtra(BUNDLE_ID);

                    BaseFragment newFragment;
                    // Exact string match picks the fragment type: for example
                    // "masterdata/fmfeedsuppliers" selects FeedSupplierDetailFragment, while any
                    // other value, including a null extra, falls through to
                    // MasterDataDetailFragment.
                    if (mResourceId == "masterdata/components")
                    {
                        newFragment = ComponentDetailFragment.NewInstance(mResourceId, mId);
                    }
                    else if (mResourceId == "masterdata/feedsuppliers" || mResourceId == "masterdata/fmfeedsuppliers")
                    {
                        newFragment = FeedSupplierDetailFragment.NewInstance(mResourceId, mId);
                    }
                    else
                    {
                        newFragment = MasterDataDetailFragment.NewInstance(mResourceId, mId);
                    }

                    this.InitializeFragment(newFragment, null, false);
                }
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
