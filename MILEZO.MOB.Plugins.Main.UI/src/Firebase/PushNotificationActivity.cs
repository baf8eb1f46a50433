/*
 * Handles a tap on a push notification. It reads the farm id and type from the launching intent,
 * routes to a screen and then finishes itself on every path. Routing runs only on a fresh launch
 * with both extras present. A signed-in user whose selected farm matches gets the alarm or silo
 * plugin; for a different farm a notification message is stored and, when AppState records no
 * previous activity, data loading starts with an app version check. A signed-out user gets the
 * welcome screen as a new cleared task, with sign-in started on top of it.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using MILEZO.MOB.Core.Notification;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Users;
using MILEZO.MOB.UI;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Plugins.Main.UI.DataLoading;
using MILEZO.MOB.Plugins.Main.UI.Welcome;
using MILEZO.MOB.Plugins.Main.UI.Users.SignIn;
using MILEZO.MOB.UI.Plugins.Entries;
using MOB.Common.Util;

namespace MILEZO.MOB.Plugins.Main.UI.Firebase
{
    [Activity(
         Label = "@string/app_name",
         ScreenOrientation = ScreenOrientation.Portrait,
         Theme = "@style/ApplicationTheme.NoActionBar"
     )]
    public class PushNotificationActivity : BaseActivity
    {
        /// <summary>
        /// Intent extra keys; senders must use these exact names for the values to be read.
        /// </summary>
        public static readonly string FARM_ID = "farmid";
        public static readonly string TYPE = "type";
        public static readonly string ORDER_ID = "orderid";
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // On recreation the extras are not read again, so a notification is routed only once.
            if (savedInstanceState == null)
            {
                string farmId = Intent.GetStringExtra(FARM_ID);
                string type = Intent.GetStringExtra(TYPE);
                D.LogD("PushNotificationActivity - FarmId = " + farmId);
                D.LogD("PushNotificationActivity - type = " + type);
                if (!string.IsNullOrEmpty(farmId) && !string.IsNullOrEmpty(type))
                {
                    var manager = AppState.Instance.Container.GetInstance<MILEZOUserManager>();
                    if (manager.IsSignIn)
                    {
                        var appSettings = AppState.Instance.Container.GetInstance<ApplicationSettings>();
                        D.LogD("PushNotificationActivity - SelectedFarmId = " + appSettings.SelectedFarm);
                        // The type matters only when the farm matches the selected one, and any
                        // type other than alarm or order opens nothing.
                        if (farmId == appSettings.SelectedFarm)
                        {
                            if (type == "alarm")
                            {
                                OpenAlarmPage();
                                D.LogD("PushNotificationActivity - Open Alarm Screen");
                            }
                            else if (type == "order")
                            {
                                string orderId = Intent.GetStringExtra(ORDER_ID);
                                OpenSiloPage(orderId);
                                D.LogD("PushNotificationActivity - Open Silo Screen");
                            }
                        }
                        else
                        {
                            var notiManager = AppState.Instance.Container.GetInstance<MILEZONotificationManager>();
                            // The type and a fixed message about another farm go to the
                            // notification manager; when a previous activity exists, no screen is
                            // opened here.
                            notiManager.SetNotification(type, Strings.PushNotification_AlarmAtOtherFarm);

                            if (AppState.Instance.PreviousActivity == null)
                            {
                                var intent = new Android.Content.Intent(this, typeof(DataLoadingActivity));
                                intent.PutExtra(DataLoadingActivity.BUNDLE_ISNEEDCHECKAPPVERSION, true);
                                StartActivity(intent);
                                D.LogD("PushNotificationActivity - Open DataLoading Screen");
                            }
                        }
                    }
                    else
                    {
                        // Welcome replaces the task first and sign-in is started above it, so
                        // pressing back from sign-in lands on welcome.
                        var intent = new Android.Content.Intent(this, typeof(WelcomeActivity));
                        intent.AddFlags(Android.Content.ActivityFlags.NewTask | Android.Content.ActivityFlags.ClearTask);
                        StartActivity(intent);
                        intent = new Android.Content.Intent(this, typeof(SignInActivity));
                        StartActivity(intent);
                        D.LogD("PushNotificationActivity - Open Welcome & SignIn Screen");
                    }
                }
            }
            D.LogD("End PushNotificationActivity");
            // Reached on every path, including a recreated activity and missing extras that open
            // nothing.
            Finish();
        }

        private void OpenAlarmPage()
        {
            var pluginHost = AppState.Instance.Container.GetInstance<PluginHost>();
            // When no plugin entry of this type is registered, nothing opens and the activity
            // still finishes.
            var plugin = PluginEntryHelper.FindEntry(pluginHost, PluginEntryType.Alarm);
            if (plugin != null)
            {
                var bundle = new Bundle();
                bundle.PutBoolean("needreload", true);
                // InvokeAsync is not awaited; OnCreate calls Finish as soon as this method
                // returns.
                plugin.InvokeAsync(this, bundle).Forget();
            }
        }

        private void OpenSiloPage(string orderId)
        {
            var pluginHost = AppState.Instance.Container.GetInstance<PluginHost>();
            var plugin = PluginEntryHelper.FindEntry(pluginHost, PluginEntryType.Silo);
            if (plugin != null)
            {
                var bundle = new Bundle();
                // GetStringExtra gives null when the notification had no orderid extra, and that
                // value is passed on as it is.
                bundle.PutString("orderid", orderId);
                plugin.InvokeAsync(this, bundle).Forget();
            }
        }
    }
}
