namespace MILEZO.MOB.Plugins.Main.UI.Users.Profile
{
    using Android.App;
    using Android.Content.PM;
    using Android.OS;
    using Android.Support.V4.App;
    using Android.Views;
    using MILEZO.MOB.UI;
    using Resource = MILEZO.MOB.Plugins.Main.UI.Resource;
    using MILEZO.MOB.UI.Helper;

    /// <summary>
    /// This class is the front end activity for user profile.  It displays a user profile information.
    /// </summary>
    [Activity(
        Theme = "@style/ApplicationTheme",
         Label = "@string/app_name",
         ScreenOrientation = ScreenOrientation.Portrait,
         WindowSoftInputMode = SoftInput.AdjustResize)]
    public class UserProfileActivity : BaseFragmentActivity
    {
        /// <summary>
        /// This const string is the tag for user profile fragment.
        /// </summary>
        private static readonly string BUNDLE_TAG_FRAGMENT = "UserProfileFragment";

        /// <summary>
        /// This member variable holds the user profile fragment.
        /// </summary>
        private UserProfileFragment mFragment;

        /// <summary>
        /// Gets the fragment container resource id.
        /// </summary>
        protected override int ContainerResourceId
        {
            get
            {
                return Resource.Id.fragment_container;
            }
        }

        /// <summary>
        /// This method store the current bundle info incase of device restart so it can retrieve back the bundle info
        /// </summary>
        /// <param name="outState">Bundle to save status</param>
        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // PutFragment needs the fragment to be attached to this fragment manager, so mFragment
            // must be set before the state is saved.
            this.SupportFragmentManager.PutFragment(outState, BUNDLE_TAG_FRAGMENT, mFragment);
        }

        /// <summary>
        /// This method is used for initialize fragment on start up
        /// </summary>
        /// <param name="savedInstanceState">Saved Bundle state.</param>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // This screen turns off farm reselection, which BaseFragmentActivity reads.
            this.SupportReselectFarm = false;

            this.SetContentView(Resource.Layout.activity_actionbar_view);

            // The fragment is only set up when the layout has a container; without it mFragment
            // stays null.
            if (this.FindViewById(this.ContainerResourceId) != null)
            {
                if (savedInstanceState != null)
                {
                    // restore the fragment
                    Android.Support.V4.App.Fragment fragment = this.SupportFragmentManager.GetFragment(savedInstanceState, BUNDLE_TAG_FRAGMENT);
                    if (fragment != null)
                    {
                        mFragment = (UserProfileFragment)fragment;
                    }
                }
                else
                {
                    // Create the fragment to show initially
                    mFragment = new UserProfileFragment();

                    // A new fragment is only added on a first creation; after a restart the
                    // existing one is taken from the saved state.
                    this.InitializeFragment(mFragment, null, false);
                }
            }
        }

        /// <summary>
        /// Perform any final cleanup before an activity is destroyed.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// Called when the activity is becoming visible to the user.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
        }

        /// <summary>
        /// Called when the activity is no longer visible to the user, because another activity has been
        /// resumed and is covering this one.
        /// </summary>
        protected override void OnStop()
        {
            base.OnStop();
        }

        /// <summary>
        /// Called after OnRestoreInstanceState(Bundle), OnRestart(), or OnPause(), for your activity to
        /// start interacting with the user.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
        }

        /// <summary>
        /// Called as part of the activity lifecycle when an activity is going into the background, but has
        /// not (yet) been killed.
        /// </summary>
        protected override void OnPause()
        {
            base.OnPause();
        }
    }
}
