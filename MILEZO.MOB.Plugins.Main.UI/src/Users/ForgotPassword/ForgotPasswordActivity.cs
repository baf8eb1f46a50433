/*
 * Hosts the forgot-password flow in one fragment container. On first creation it shows
 * ForgotPasswordFragment with the email from the starting intent. It then serves as the listener
 * for both fragments. A successful reset pushes the status fragment onto the back stack. Done, or
 * home while the status fragment is last, returns to WelcomeActivity. Reconnection, farm
 * reselection and notifications are turned off for this activity.
 */
using Android.OS;
using Android.Runtime;
using Android.Content.PM;
using Android.Views;
using MILEZO.MOB.UI;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using MILEZO.MOB.Data.Users;

namespace MILEZO.MOB.Plugins.Main.UI.Users.ForgotPassword
{
    [Android.App.Activity(Label = "@string/app_name", 
        Theme = "@style/ApplicationTheme", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class ForgotPasswordActivity : MultiFragmentActivity, ForgotPasswordFragment.IResetPassword, ForgetPasswordStatusFragment.IResetPasswordStatus
    {
        /// <summary>
        /// Intent extra key that OnCreate reads for the email that pre-fills the form.
        /// </summary>
        public static readonly string BUNDLE_EMAIL = "email";

        string mEmail;

        protected override int ContainerResourceId
        {
            get
            {
                return Resource.Id.fragment_container;
            }
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SupportReconnection = false;
            SupportReselectFarm = false;
            SupportNotification = false;

            SetContentView(Resource.Layout.activity_actionbar_view);

            // Fragments are set up only when the inflated layout contains the container.
            if (FindViewById(ContainerResourceId) != null)
            {
                if (savedInstanceState != null)
                {
                    // After recreation the fragment manager brings the existing fragments back, so
                    // adding a new one here would stack a duplicate screen.
                    return;
                }

                mEmail = Intent.GetStringExtra(BUNDLE_EMAIL);
                var fragment = ForgotPasswordFragment.NewInstance(mEmail);

                InitializeFragment(fragment);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        protected override bool HandleOnHomeClicked()
        {
            var frag = GetLastNotNullFragment();
            // On the status screen, home acts like Done instead of going back to the request form.
            if (frag != null && frag is ForgetPasswordStatusFragment)
            {
                DoneClick();
                return true;
            }
            return base.HandleOnHomeClicked();
        }

        protected override void UpdateUiConnectionState()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    var userManager = AppState.Instance.Container.GetInstance<MILEZOUserManager>();
                    // Signed-out users get a plain primary-dark status bar instead of the base
                    // connection styling.
                    if (userManager.IsSignIn)
                    {
                        base.UpdateUiConnectionState();
                    }
                    else
                    {
                        SetStatusBarColor(ContextCompat.GetColor(this, Resource.Color.primary_dark));
                    }
                }
            });
        }

        public void PasswordReset(string email)
        {
            // Kept on the back stack above the request form. Leaving it goes through DoneClick,
            // because the status screen disallows going back.
            AddToBackStack(ForgetPasswordStatusFragment.NewInstance(email));
        }

        public void DoneClick()
        {
            var intent = new Android.Content.Intent(this, typeof(Welcome.WelcomeActivity));
            // ClearTop with SingleTop brings an existing WelcomeActivity to the front and closes
            // the activities above it, this one included.
            intent.AddFlags(Android.Content.ActivityFlags.ClearTop | Android.Content.ActivityFlags.SingleTop);
            StartActivity(intent);
        }
    }
}
