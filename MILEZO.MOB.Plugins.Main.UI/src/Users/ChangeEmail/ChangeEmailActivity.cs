/*
 * Runs a three-step email change: a new-email fragment, then a password fragment, then a status
 * fragment. Each step is pushed onto the back stack when the previous fragment reports back
 * through its listener interface. The activity keeps the entered address in mNewEmail and a
 * loading flag that the first two fragments set, and it ignores the home button while that flag is
 * on. After the status step is shown, both its Done action and the home button clear the task back
 * to the welcome screen and open sign-in with the new address filled in.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Plugins.Main.UI.Users.SignIn;
using MILEZO.MOB.Plugins.Main.UI.Welcome;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Main.UI.Users.ChangeEmail
{
    /// <summary>
    /// AdjustResize makes the window shrink when the soft keyboard opens, so the email and password
    /// fields stay visible above it.
    /// </summary>
    [Activity(Theme = "@style/ApplicationTheme", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize, Label = "@string/app_name")]
    public class ChangeEmailActivity : MultiFragmentActivity, ChangeEmailNewEmailFragment.IChangeEmailNewEmail, ChangeEmailPasswordFragment.IChangeEmail, ChangeEmailStatusFragment.IChangeEmailStatus
    {
        ///////////////////////////////////////////////////////////////////////
        #region Properties
        ///////////////////////////////////////////////////////////////////////

        protected override int ContainerResourceId => Resource.Id.fragment_container;

        #endregion



        ///////////////////////////////////////////////////////////////////////
        #region Variables
        ///////////////////////////////////////////////////////////////////////

        private String mNewEmail;
        /// <summary>
        /// Set by the new-email and password fragments through their IsLoading callbacks, and read
        /// only by HandleOnHomeClicked to block leaving during a request.
        /// </summary>
        private bool mIsLoading;

        #endregion



        ///////////////////////////////////////////////////////////////////////
        #region Create/Destroy
        ///////////////////////////////////////////////////////////////////////

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            outState.PutString("mNewEmail", mNewEmail);
            outState.PutBoolean("mIsLoading", mIsLoading);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_actionbar_view);
            if (FindViewById(ContainerResourceId) != null)
            {
                if (savedInstanceState != null)
                {
                    mNewEmail = savedInstanceState.GetString("mNewEmail");
                    // A request that was running before recreation is gone, so the flag is cleared
                    // here; otherwise the home button would stay blocked for good.
                    mIsLoading = false;
                }
                else
                {
                    // Create fragment
                    ChangeEmailNewEmailFragment fragment = new ChangeEmailNewEmailFragment();
                    // Runs only on a fresh start, because on restore the fragment manager brings
                    // back the existing fragments and adding one here would stack a duplicate.
                    InitializeFragment(fragment, null, false);
                }
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        #endregion



        ///////////////////////////////////////////////////////////////////////
        #region UI Event Handler Methods
        ///////////////////////////////////////////////////////////////////////

        protected override bool HandleOnHomeClicked()
        {
            // Disable back button while checking email
            if (mIsLoading)
                return true;

            Android.Support.V4.App.Fragment frag = GetLastNotNullFragment();
            // On the status step the email has already changed, so the user is sent to sign in
            // with the new address instead of going back to the password step.
            if (frag != null && frag is ChangeEmailStatusFragment)
            {
                HandleScreenTransition(mNewEmail);
                return true;
            }

            return base.HandleOnHomeClicked();
        }

        #endregion



        ///////////////////////////////////////////////////////////////////////
        #region Screen Transition
        ///////////////////////////////////////////////////////////////////////

        private void HandleScreenTransition(String newEmail)
        {
            Intent i = new Intent(this, typeof(WelcomeActivity));
            // ClearTask together with NewTask removes every activity in the current task, so the
            // welcome screen becomes the new root and the sign-in screen started next sits above
            // it.
            i.AddFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask);
            StartActivity(i);

            i = new Intent(this, typeof(SignInActivity));
            // Sign-in opens with the new address as the username and an empty password, and
            // MainStrings.ChangeEmail_LoginInfo is passed as the message.
            i.PutExtra(SignInActivity.BUNDLE_USERNAME, newEmail);
            i.PutExtra(SignInActivity.BUNDLE_PASSWORD, String.Empty);
            i.PutExtra(SignInActivity.BUNDLE_MESSAGE, MainStrings.ChangeEmail_LoginInfo);
            StartActivity(i);
        }

        #endregion



        ///////////////////////////////////////////////////////////////////////
        #region Fragment Event Listener Methods
        ///////////////////////////////////////////////////////////////////////

        public void ChangeEmailNewEmailIsLoading(bool isLoading)
        {
            mIsLoading = isLoading;
        }

        public void NewEmailInput(string email)
        {
            mNewEmail = email;
            // The password step receives the address the new-email fragment validated and keeps it
            // for its own request.
            AddToBackStack(ChangeEmailPasswordFragment.NewInstance(mNewEmail));
        }

        public void ChangeEmailPasswordIsLoading(bool isLoading)
        {
            mIsLoading = isLoading;
        }

        public void EmailChanged()
        {
            // Called by the password fragment once the change has succeeded; mNewEmail still holds
            // the address set in NewEmailInput.
            AddToBackStack(ChangeEmailStatusFragment.NewInstance(mNewEmail));
        }

        public void DoneClick()
        {
            HandleScreenTransition(mNewEmail);
        }

        #endregion
    }
}
