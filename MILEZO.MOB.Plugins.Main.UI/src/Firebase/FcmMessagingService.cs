/*
 * Receives Firebase Cloud Messaging data messages and turns two kinds of them into local
 * notifications that open PushNotificationActivity. OnMessageReceived reads the "version", "type",
 * "message" and "extra" keys and acts only when version is "1" and type is "alarm" or "order";
 * every other message is dropped without a notification. The two send methods build the same kind
 * of notification and differ only in the ids they pack into the intent bundle: an alarm carries a
 * farm id, and an order carries a farm id and an order id.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using MILEZO.MOB.Common;
using Firebase.Messaging;

namespace MILEZO.MOB.Plugins.Main.UI.Firebase
{
    [Service]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    public class FcmMessagingService : FirebaseMessagingService
    {
        // Channel id given to every notification builder in this class.
        private static readonly string CHANNEL_ID = "FCMChannel";

        public override void OnMessageReceived(RemoteMessage message)
        {
            string version = string.Empty;
            string type = string.Empty;
            string msg = string.Empty;
            string extra = string.Empty;

            // TryGetValue sets its out argument to null when a key is absent, so these four values
            // can be null rather than empty after the lookups.
            message.Data.TryGetValue("version", out version);
            message.Data.TryGetValue("type", out type);
            message.Data.TryGetValue("message", out msg);
            message.Data.TryGetValue("extra", out extra);

            // Messages with a missing type, or with any version other than "1", fall through
            // without a notification.
            if (!string.IsNullOrEmpty(version) && version == "1" && !string.IsNullOrEmpty(type))
            {
                if (type == "alarm")
                {
                    // For alarms the whole "extra" value is used as the farm id, with no parsing.
                    SendAlarmNotification(extra, type, msg);
                }
                else if (type == "order")
                {
                    SendOrderNotification(extra, type, msg);
                }
            }
        }

        private void SendAlarmNotification(string farmId, string type, string message)
        {
            // The id is seconds since the epoch, wrapped into int range. For example,
            // 3,000,000,000 seconds gives 3,000,000,000 - 2,147,483,647 = 852,516,353. Two
            // messages in the same second share an id, so the later one replaces the earlier
            // notification.
            int notifyId = (int)((new Java.Util.Date().Time / 1000L) % Int32.MaxValue);
            var intent = new Intent(this, typeof(PushNotificationActivity));
            var bundle = new Bundle();
            bundle.PutString(PushNotificationActivity.FARM_ID, farmId);
            bundle.PutString(PushNotificationActivity.TYPE, type);
            intent.PutExtras(bundle);
            // NewTask is needed to start an activity from a service context. ClearTop removes any
            // activities above an existing PushNotificationActivity.
            intent.AddFlags(ActivityFlags.ClearTop | ActivityFlags.NewTask);

            // The request code equals notifyId, so each notification gets its own PendingIntent.
            // UpdateCurrent replaces the extras when that code is reused.
            var pendingIntent = PendingIntent.GetActivity(this, notifyId, intent, PendingIntentFlags.UpdateCurrent);
            // With auto-cancel the notification is dismissed when the user taps it.
            var notificationBuilder = new NotificationCompat.Builder(this, CHANNEL_ID)
                                    .SetSmallIcon(Resource.Drawable.ico_logo_trans)
                                    .SetContentTitle(AppConstants.APP_NAME)
                                    .SetContentText(message)
                                    .SetAutoCancel(true)
                                    .SetContentIntent(pendingIntent);

            var notificationManager = NotificationManagerCompat.From(this);
            notificationManager.Notify(notifyId, notificationBuilder.Build());
        }

        private void SendOrderNotification(string extra, string type, string message)
        {
            // "extra" must have the form "farmId;orderId". For example, "12;34" gives farm 12 and
            // order 34. Null becomes "" and splits into one part, and "1;2;3" gives three parts,
            // so both are dropped without a notification.
            var subItems = (extra ?? string.Empty).Split(";");
            if (subItems.Length != 2)
            {
                return;
            }
            int notifyId = (int)((new Java.Util.Date().Time / 1000L) % Int32.MaxValue);
            var intent = new Intent(this, typeof(PushNotificationActivity));
            var bundle = new Bundle();
            bundle.PutString(PushNotificationActivity.FARM_ID, subItems[0]);
            bundle.PutString(PushNotificationActivity.ORDER_ID, subItems[1]);
            bundle.PutString(PushNotificationActivity.TYPE, type);
            intent.PutExtras(bundle);
            intent.AddFlags(ActivityFlags.ClearTop | ActivityFlags.NewTask);

            var pendingIntent = PendingIntent.GetActivity(this, notifyId, intent, PendingIntentFlags.UpdateCurrent);
            var notificationBuilder = new NotificationCompat.Builder(this, CHANNEL_ID)
                                    .SetSmallIcon(Resource.Drawable.ico_logo_trans)
                                    .SetContentTitle(AppConstants.APP_NAME)
                                    .SetContentText(message)
                                    .SetAutoCancel(true)
                                    .SetContentIntent(pendingIntent);

            var notificationManager = NotificationManagerCompat.From(this);
            notificationManager.Notify(notifyId, notificationBuilder.Build());

        }
    }
}
