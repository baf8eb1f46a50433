/*
 * Shows a "farm not set up" screen whose single button opens FarmWizardActivity. FarmSetupActivity
 * hosts one FarmSetupFragment and keeps a reference to it across recreation by writing it into the
 * saved bundle and reading it back in OnCreate. The fragment fills its labels from MainStrings,
 * enables the button only when the user holds the CREATE_DELETE_FARM permission, and builds a left
 * navigation menu for the FarmSetup entry type that it tears down again when the menu view is
 * destroyed.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Views;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Plugins.Main.UI.LeftMenu;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Widget;

namespace MILEZO.MOB.Plugins.Main.UI.Setup
{
    [Activity(
        Theme = "@style/ApplicationTheme",
        Label = "@string/app_name",
        WindowSoftInputMode = SoftInput.AdjustResize,
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class FarmSetupActivity : BaseFragmentActivity
    {
        #region Implementation of abstract methods

        /// <summary>
        /// OnCreate only adds the fragment if a view with this id exists in the inflated layout.
        /// </summary>
        protected override int ContainerResourceId { get { return Resource.Id.fragment_container; } }

        #endregion

        #region Overridden methods

        /// <summary>
        /// Key for the fragment reference in the saved bundle; OnSaveInstanceState and OnCreate
        /// must use the same key or the restored fragment is not found.
        /// </summary>
        private static readonly string BUNDLE_TAG_FRAGMENT = "FarmSetupFragment";

        #endregion

        FarmSetupFragment mFragment = null;

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // Stores a reference to the fragment so that OnCreate can look up the same instance
            // after the activity is recreated.
            SupportFragmentManager.PutFragment(outState, BUNDLE_TAG_FRAGMENT, mFragment);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SupportReselectFarm = false;
            SetContentView(Resource.Layout.activity_actionbar_view);
            if (FindViewById(ContainerResourceId) != null)// if we have a fragment container...
            {
                // if this is a recreation of a previously destroyed state, do not apply any changes. The fragments are recreated by the system.
                if (savedInstanceState != null)
                {
                    // Returns the fragment instance the system restored, stored under the key
                    // written in OnSaveInstanceState.
                    var fragmen = SupportFragmentManager.GetFragment(savedInstanceState, BUNDLE_TAG_FRAGMENT);
                    if (fragmen != null)
                    {
                        mFragment = (FarmSetupFragment)fragmen;
                    }
                    // Return early so no second FarmSetupFragment is created on top of the
                    // restored one.
                    return;
                }

                mFragment = new FarmSetupFragment();
                InitializeFragment(mFragment, null, false);
            }
        }
    }

    /// <summary>
    /// Content of the setup screen: static title and instructions plus a setup button that launches
    /// the wizard.
    /// </summary>
    class FarmSetupFragment : SlideOutFragment
    {
        #region Overridden properties

        public override string ActionBarTitle
        {
            get
            {
                return MainStrings.FarmSetup_Title;
            }
        }

        #endregion

        #region Overridden methods

        View mView = null;

        public override View OnCreateView(LayoutInflater inflater,
                                          ViewGroup container,
                                          Bundle savedInstanceState)
        {
            // Inflated without a parent; the returned view is kept in mView.
            mView = inflater.Inflate(Resource.Layout.fragment_farm_setup, null);

            mLblTitle = mView.FindViewById<TextView>(Resource.Id.farm_setup_lbl_title);
            mLblTitle.Text = MainStrings.FarmSetup_FarmNotSetup;

            mLblSubTitle = mView.FindViewById<TextView>(Resource.Id.farm_setup_lbl_subtitle);
            mLblSubTitle.Text = MainStrings.FarmSetup_Instructions;

            mBtnSetup = mView.FindViewById<MilezoButton>(Resource.Id.farm_setup_btn_setup);
            mBtnSetup.Text = MainStrings.FarmSetup_SetupButton;

            return mView;
        }

        public override void OnResume()
        {
            base.OnResume();

            // The handler is added here and removed in OnPause, so it is attached exactly once
            // while the fragment is resumed.
            mBtnSetup.Click += HandleButtonSetupClicked;
            // The permission is checked on every resume, so a change in permissions shows up when
            // the user returns to this screen.
            mBtnSetup.Enabled = MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.CREATE_DELETE_FARM);
        }

        public override void OnPause()
        {
            base.OnPause();

            mBtnSetup.Click -= HandleButtonSetupClicked;
        }

        #endregion

        #region Private methods

        private TextView mLblTitle;

        private TextView mLblSubTitle;

        private MilezoButton mBtnSetup;

        /// <summary>
        /// Starts the farm wizard as a new activity from the hosting activity's context.
        /// </summary>
        private void HandleButtonSetupClicked(object sender, EventArgs evt)
        {
            var intent = new Android.Content.Intent(this.Activity, typeof(Wizard.FarmWizardActivity));
            StartActivity(intent);
        }
        #endregion

        #region left nav overrides

        public override View OnLeftMenuCreateView(LayoutInflater inflater)
        {
            // The menu is built for the FarmSetup entry type and initialized before its view is
            // taken.
            var leftMenuView = new LeftNavigationMenu(Context, inflater, Common.Plugins.PluginEntryType.FarmSetup);
            leftMenuView.Initialize();

            // Kept so that OnLeftMenuDestroyView can uninitialize the same menu.
            mLeftMenuView = leftMenuView;

            return leftMenuView.GetLeftMenuView();
        }

        public override void OnLeftMenuDestroyView()
        {
            // The null check and reset make a second destroy call, or one without a prior create,
            // do nothing.
            if (mLeftMenuView != null)
            {
                mLeftMenuView.Uninitialize();
                mLeftMenuView = null;
            }
        }

        LeftNavigationMenu mLeftMenuView = null;

        #endregion
    }


}
