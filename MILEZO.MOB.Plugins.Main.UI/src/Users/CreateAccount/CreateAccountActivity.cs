/*
 * Runs account creation as a series of fragments in one container: a username step, then a
 * password step pushed on the back stack, then a hand-off to DataLoadingActivity. The fragments
 * report back through the two listener interfaces this activity implements. The username and
 * loading flag they report are kept in fields and carried across recreation through the
 * saved-instance bundle.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.Content;
using Android.Views;
using MILEZO.MOB.Plugins.Main.Core.Users.CreateAccount;
using MILEZO.MOB.Plugins.Main.UI.DataLoading;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Main.UI.Users.CreateAccount
{
    [Activity(Theme = "@style/ApplicationTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize, Label = "@string/app_name")]
    public class CreateAccountActivity : MultiFragmentActivity, 
        CreateAccountUsernameFragment.ICreateAccountUsername,
        CreateAccountPasswordFragment.ICreateAccountPassword
    {
        #region Members

        private string mUsername;
        private bool mIsLoading;

        #endregion

        #region Overrides

        /// <summary>
        /// The container the base class places fragments into; OnCreate only sets up fragments when
        /// the inflated layout contains this view.
        /// </summary>
        protected override int ContainerResourceId
        {
            get { return Resource.Id.fragment_container; }
        }

        protected override void UpdateUiConnectionState()
        {
            // The status bar gets the same primary dark color whatever the connection state, and
            // only while the activity is resumed.
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    SetStatusBarColor(ContextCompat.GetColor(this, Resource.Color.primary_dark));
                }
            });
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // These keys must match the ones read back in OnCreate.
            outState.PutString("mUsername", mUsername);
            outState.PutBoolean("mIsLoading", mIsLoading);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SupportReconnection = false;
            SupportReselectFarm = false;
            SupportNotification = false;

            SetContentView(Resource.Layout.activity_actionbar_view);

            if (FindViewById(ContainerResourceId) != null)
            {
                if (savedInstanceState != null)
                {
                    // Restored from a previous state: the fragments already exist,
                    // only the members are restored to avoid overlapping fragments.
                    mUsername = savedInstanceState.GetString("mUsername");
                    mIsLoading = savedInstanceState.GetBoolean("mIsLoading");
                }
                else
                {
                    // Create a new Fragment to be placed in the activity layout
                    var firstFragment = new CreateAccountUsernameFragment();

                    // Add the fragment to the 'fragment_container' FrameLayout
                    InitializeFragment(firstFragment, null, false);
                }
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Finishes this activity and starts DataLoadingActivity in a new, cleared task, so Back
        /// from there cannot return to the creation screens. It passes the username from the
        /// username step and a flag saying an account was just created.
        /// </summary>
        private void HandleScreenTransition()
        {
            // Close all fragments
            Finish();
            
            var intent = new Intent(this, typeof(DataLoadingActivity));
            intent.AddFlags(Android.Content.ActivityFlags.NewTask | Android.Content.ActivityFlags.ClearTask);
            intent.PutExtra(DataLoadingActivity.BUNDLE_USERNAME, mUsername);
            intent.PutExtra(DataLoadingActivity.BUNDLE_ISACCOUNTCREATED, true);
            StartActivity(intent);
        }

        #endregion

        #region CreateAccountUsernameFragment.ICreateAccountUsername

        public void CreateAccountUsernameIsLoading(CreateAccountUsernameFragment fragment, bool isLoading)
        {
            // Stored only so that it survives recreation through OnSaveInstanceState.
            mIsLoading = isLoading;
        }

        public void AccountValidated(CreateAccountUsernameFragment fragment, string username)
        {
            mUsername = username;

            // Handle next screen
            AddToBackStack(CreateAccountPasswordFragment.NewInstance(fragment.OrgName, mUsername), null);
        }

        #endregion

        #region CreateAccountPasswordFragment.ICreateAccountPassword

        public void CreateAccountPasswordIsLoading(bool isLoading)
        {
            mIsLoading = isLoading;
        }

        public void AccountCreated()
        {
            // Once the fragment manager state is saved, the transition is skipped rather than
            // deferred, so a result that arrives after that point starts no new screen.
            if (!SupportFragmentManager.IsStateSaved)
            {
                HandleScreenTransition();
            }
        }

        #endregion
    }
}
