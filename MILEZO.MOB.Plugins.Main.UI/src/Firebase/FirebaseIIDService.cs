/*
 * When Firebase issues a new instance token, logs it, pairs it with the device's Android ID, and
 * registers the pair with the FirebaseManager taken from the app's container under the fixed
 * platform string "gcm".
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Provider;
using Android.Support.V4.App;
using Firebase.Iid;
using MILEZO.MOB.Common;
using MILEZO.MOB.Data.Notifications;
using MILEZO.MOB.UI;
using MOB.Common.Util;
using SimpleInjector;
using Java.Util;

namespace MILEZO.MOB.Plugins.Main.UI.Firebase
{
    [Service]
    [IntentFilter(new[] { "com.google.firebase.INSTANCE_ID_EVENT" })]
    public class FirebaseIIDService : FirebaseInstanceIdService
    {
        public override void OnTokenRefresh()
        {
            var refreshedToken = FirebaseInstanceId.Instance.Token;

            D.LogD("Refreshed token: " + refreshedToken);

            var androidId = Settings.Secure.GetString(AppState.Instance.Application.ApplicationContext.ContentResolver, Settings.Secure.AndroidId);
            var data = new Data.Notifications.RegisterData
            {
                DeviceId = androidId,
                Handle = refreshedToken,
                Platform = "gcm"
            };

            var firebaseManager = AppState.Instance.Container.GetInstance<FirebaseManager>() as FirebaseManager;
            firebaseManager.Register(data);
        }
    }
}
