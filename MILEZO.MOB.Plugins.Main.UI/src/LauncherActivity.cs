/*
 * Acts as the app's launch screen, also reached through a deep link with host userconfirm, and
 * routes straight on to the next screen. OnCreate shows the splash layout, registers a
 * notification channel when Google Play services are present, and sets the logo's visibility.
 * OnResume sends signed-out users to the welcome screen and signed-in users to data loading with
 * an app version check. It then finishes itself, so the launcher does not stay in the back stack.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Common;
using Android.OS;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Data.Users;
using MILEZO.MOB.Helper;
using MILEZO.MOB.Plugins.Main.UI.DataLoading;
using MILEZO.MOB.Plugins.Main.UI.Welcome;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Main.UI
{
    [Activity(Name = "milezo.mob.plugins.main.ui.LauncherActivity", Theme = "@style/ApplicationTheme.SplashTheme", Label = "@string/app_name", MainLauncher = true, ScreenOrientation = ScreenOrientation.Portrait)]
    [IntentFilter(new[] { Intent.ActionView }, Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable }, DataScheme = "@string/deeplink_app_name", DataHost = "userconfirm")]
    public class LauncherActivity : BaseActivity
    {
        //----------------------------------
        //  Fields
        //----------------------------------
        private static readonly string FCM_CHANNEL_ID = "FCMChannel";
        private MILEZOUserManager mUserManager;

        //----------------------------------
        //  Override Methods
        //----------------------------------
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // This screen only routes onward, so reconnection, farm reselection and notification
            // support from the base activity are switched off.
            SupportReconnection = false;
            SupportReselectFarm = false;
            SupportNotification = false;
            SetContentView(Resource.Layout.activity_launcher);
            mUserManager = AppState.Instance.Container.GetInstance<MILEZOUserManager>();
            // The channel is created only when Play services are available, because Firebase
            // messaging relies on them.
            if (IsPlayServicesAvailable())
            {
                CreateFirebaseNotificationChannel();
            }

            var logo = FindViewById<ImageView>(Resource.Id.launcher_bd_logo);
            // The logo is hidden for the MILEZO app type and shown for every other app type.
            logo.Visibility = AppTypeHelper.IsMILEZOApp() ? ViewStates.Gone : ViewStates.Visible;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        protected override void OnResume()
        {
            base.OnResume();
            // StartActivities takes an array, though each branch adds just one intent.
            var intents = new List<Intent>();
            if (!mUserManager.IsSignIn)
            {
                var welcomeIntent = new Intent(this, typeof(WelcomeActivity));
                welcomeIntent.AddFlags(ActivityFlags.NoAnimation);
                intents.Add(welcomeIntent);
            }
            else
            {
                var loadingIntent = new Intent(this, typeof(DataLoadingActivity));
                loadingIntent.PutExtra(DataLoadingActivity.BUNDLE_ISNEEDCHECKAPPVERSION, true);
                loadingIntent.AddFlags(ActivityFlags.NoAnimation);
                intents.Add(loadingIntent);
            }
            // OverridePendingTransition(0, 0) and the NoAnimation flags suppress the switch
            // animation, and Finish removes the launcher so Back does not return to it.
            StartActivities(intents.ToArray());
            OverridePendingTransition(0, 0);
            Finish();
        }

        //----------------------------------
        //  Private Methods
        //----------------------------------
        private bool IsPlayServicesAvailable()
        {
            int resultCode = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(this);
            return resultCode == ConnectionResult.Success;
        }

        private void CreateFirebaseNotificationChannel()
        {
            // Notification channels exist only from Android 8.0 (API 26); on older versions the
            // method returns without doing anything.
            if (Build.VERSION.SdkInt < BuildVersionCodes.O)
            {
                return;
            }

            // Creating a channel whose id already exists does not add a second one, so every
            // launch reuses the same channel.
            var channel = new NotificationChannel(FCM_CHANNEL_ID, "FCM Notifications", NotificationImportance.Default);
            var notificationManager = (NotificationManager)GetSystemService(Context.NotificationService);
            notificationManager.CreateNotificationChannel(channel);
        }
    }
}
