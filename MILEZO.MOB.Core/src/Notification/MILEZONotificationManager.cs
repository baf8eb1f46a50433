/*
 * Keeps the latest notification's type and message, raises an event when one is set, and clears it
 * when acknowledged. SetNotification stores the arguments before raising NotificationReceived, so
 * handlers can read NotificationEventArgs. AcknowledgeNotification resets it to null without
 * raising anything.
 */
using System;

namespace MILEZO.MOB.Core.Notification
{
    public class MILEZONotificationEventArgs : EventArgs
    {
        public string Type { get; private set; }
        public string Message { get; private set; }

        public MILEZONotificationEventArgs(string type = null, string message = null)
        {
            this.Type = type;
            this.Message = message;
        }
    }

    public class MILEZONotificationManager
    {
        public event EventHandler<MILEZONotificationEventArgs> NotificationReceived;

        public MILEZONotificationEventArgs NotificationEventArgs { get; private set; }

        public MILEZONotificationManager()
        {
        }

        public void SetNotification(string type, string message)
        {
            var args = new MILEZONotificationEventArgs(type, message);

            this.NotificationEventArgs = args;
            OnNotificationReceived(this.NotificationEventArgs);
        }

        public void AcknowledgeNotification()
        {
            this.NotificationEventArgs = null;
        }

        protected void OnNotificationReceived(MILEZONotificationEventArgs e)
        {
            // The null-conditional call skips raising the event when no handler is subscribed.
            NotificationReceived?.Invoke(this, e);
        }
    }
}
