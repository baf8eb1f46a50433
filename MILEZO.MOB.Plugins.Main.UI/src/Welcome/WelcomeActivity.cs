/*
 * Launch-screen activity that shows the welcome fragment to signed-out users and sends signed-in
 * users straight to data loading. OnCreate turns off the base class's reconnection,
 * farm-reselection and notification features, sets an empty layout, and places a WelcomeFragment
 * in the container only on a fresh start. OnResume checks the sign-in state every time the
 * activity comes to the front, so a user who is signed in when returning here is forwarded as
 * well.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;

using MILEZO.MOB.Data.Users;
using MILEZO.MOB.Plugins.Main.Core.Launcher;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Plugins.Main.Core.Welcome;
using MILEZO.MOB.Plugins.Main.UI.DataLoading;
using MILEZO.MOB.Plugins.Main.UI.LeftMenu;
using MILEZO.MOB.Plugins.Main.UI.Users.CreateAccount;
using MILEZO.MOB.Plugins.Main.UI.Users.SignIn;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Widget;


namespace MILEZO.MOB.Plugins.Main.UI.Welcome {
    /// <summary>
    /// The Permission value restricts which callers may start this activity, and the intent filter
    /// lets it be launched by its action name.
    /// </summary>
    [Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme.SplashTheme", ScreenOrientation = ScreenOrientation.Portrait, Permission = "com.example.poultryapp.permissions.PERMISSION")]
    [IntentFilter (new []{"MILEZO.MOB.Plugins.Main.UI.Welcome.WelcomeActivity"}, Categories = new [] { "android.intent.category.DEFAULT" })]
    public class WelcomeActivity : BaseFragmentActivity {
        protected override int ContainerResourceId { get { return Resource.Id.fragment_container; } }

        protected override void OnSaveInstanceState(Bundle outState) {
            base.OnSaveInstanceState(outState);
        }

        protected override void OnCreate(Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);

            this.SupportReconnection = false;
            this.SupportReselectFarm = false;
            this.SupportNotification = false;

            SetContentView(Resource.Layout.activity_empty);

            // A recreated activity returns early, because the earlier WelcomeFragment is restored
            // by the fragment manager.
            if(FindViewById(ContainerResourceId) != null) {
                if(savedInstanceState != null) {
                    return;
                }

                WelcomeFragment firstFragment = new WelcomeFragment();
                this.InitializeFragment(firstFragment, null, false);
            }
        }

        protected override void OnDestroy() {
            base.OnDestroy();
        }

        protected override void OnStart() {
            base.OnStart();
        }

        protected override void OnStop() {
            base.OnStop();
        }

        protected override void OnResume() {
            base.OnResume();

            var userManager = AppState.Instance.Container.GetInstance<MILEZOUserManager > ();
            if(userManager.IsSignIn) {
                // The extra asks DataLoadingActivity to check the app version, since this path
                // bypasses the welcome fragment's own version check.
                var intent = new Intent(this, typeof(DataLoadingActivity));
                intent.PutExtra(DataLoadingActivity.BUNDLE_ISNEEDCHECKAPPVERSION, true);
                StartActivity(intent);
                // Finishing takes the welcome screen off the back stack, so Back from data loading
                // does not land here.
                this.Finish();
            }
        }

        protected override void OnPause() {
            base.OnPause();
        }

        // Keeps the status bar at the primary dark colour whatever the connection state. The
        // change is posted to the UI thread and applied only while IsResumed is true.
        protected override void UpdateUiConnectionState() {
            this.RunOnUiThread(() => {
                if(IsResumed) {
                    this.SetStatusBarColor(Android.Support.V4.Content.ContextCompat.GetColor(this, Resource.Color.primary_dark));
                }
            });
        }
    }
}
