/*
 * Hosts the data-loading screen: it reads the launch options from the starting Intent and passes
 * them to a new DataLoadingFragment, which it places in the layout's fragment container. Before
 * the fragment is created, it turns off the base class's reconnection, farm-reselection and
 * notification support. Back presses are always reported as handled. A connection-state change
 * only repaints the status bar, with one fixed colour.
 */
using System.Linq;

using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.Content;
using Android.Views;

using MOB.Common;
using MOB.Common.Util;

using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Main.UI.DataLoading
{
    /// <summary>
    /// The Permission setting means only callers holding that permission can start this activity.
    /// The intent filter lets it be launched by its action string together with the DEFAULT
    /// category.
    /// </summary>
    [Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme.NoActionBar", WindowSoftInputMode = SoftInput.AdjustResize, ScreenOrientation = ScreenOrientation.Portrait, Permission = "com.lanvotia.bfn.fusion.poultry.permissions.PERMISSION")]
    [IntentFilter(new string[] { "MILEZO.MOB.Plugins.Main.UI.DataLoading.DataLoadingActivity" }, Categories = new[] { "android.intent.category.DEFAULT" })]
    public class DataLoadingActivity : BaseFragmentActivity
    {
        #region Bundle Members

        // These are the Intent extra keys read in OnCreate. The value under "type" picks normal
        // loading (0) or reconnect (1), and is normal when the extra is missing.
        public static readonly string BUNDLE_TYPE = "type";
        public static readonly int BUNDLE_TYPE_NORMAL = 0;
        public static readonly int BUNDLE_TYPE_RECONNECT = 1;
        public static readonly string BUNDLE_ISDEMO = "isdemo";
        public static readonly string BUNDLE_ISACCOUNTCREATED = "isaccountcreated";
        public static readonly string BUNDLE_USERNAME = "username";
        public static readonly string BUNDLE_PASSWORD = "password";
        public static readonly string BUNDLE_ISNEEDCHECKAPPVERSION = "isneedcheckappversion";

        #endregion

        protected override int ContainerResourceId
        {
            get { return Resource.Id.fragment_container; }
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // These switches are set before the layout and the fragment exist, so the base class's
            // reconnection, farm-reselection and notification handling stay off for the whole
            // loading screen.
            SupportReconnection = false;
            SupportReselectFarm = false;
            SupportNotification = false;

            // Check that the activity is using the layout version with
            // the fragment_container FrameLayout
            SetContentView(Resource.Layout.activity_empty);
            // The fragment is built only when the inflated layout actually contains the container
            // view.
            if (FindViewById(ContainerResourceId) != null)
            {
                // However, if we're being restored from a previous state,
                // then we don't need to do anything and should return or else
                // we could end up with overlapping fragments.
                if (savedInstanceState != null)
                {
                    // After a restore, the fragment manager has already brought back the earlier
                    // fragment, so adding another one would stack two fragments.
                    return;
                }

                // Create an instance of the fragment
                var type = Intent.GetIntExtra(BUNDLE_TYPE, BUNDLE_TYPE_NORMAL);
                // Missing boolean extras read as false, and missing string extras come back as
                // null. All of them are forwarded to the fragment unchanged.
                var isDemo = Intent.GetBooleanExtra(BUNDLE_ISDEMO, false);
                var username = Intent.GetStringExtra(BUNDLE_USERNAME);
                var password = Intent.GetStringExtra(BUNDLE_PASSWORD);
                var isAccountCreated = Intent.GetBooleanExtra(BUNDLE_ISACCOUNTCREATED, false);
                var isNeedCheckAppversion = Intent.GetBooleanExtra(BUNDLE_ISNEEDCHECKAPPVERSION, false);
                var fragment = DataLoadingFragment.NewInstance(type, isDemo, username, password, isAccountCreated, isNeedCheckAppversion);
                InitializeFragment(fragment);
            }
        }

        protected override bool HandleOnHomeClicked()
        {
            return base.HandleOnHomeClicked();
        }

        protected override bool InternalBackPressed()
        {
            // This returns true no matter what state the screen is in. How the base class acts on
            // that value decides what Back does here.
            return true;
        }

        protected override void HandleOnRefreshTokenExpired(object sender, MilezoEventArgs e)
        {
            D.LogD("HandleOnRefreshTokenExpired {0}", "DataLoadingActivity");
            base.HandleOnRefreshTokenExpired(sender, e);
        }

        protected override void UpdateUiConnectionState()
        {
            // Work is posted to the UI thread because the call may come from another thread.
            // Nothing happens while the activity is not resumed, and the colour is primary_dark
            // whatever the connection state is.
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    SetStatusBarColor(ContextCompat.GetColor(this, Resource.Color.primary_dark));
                }
            });
        }
    }
}
