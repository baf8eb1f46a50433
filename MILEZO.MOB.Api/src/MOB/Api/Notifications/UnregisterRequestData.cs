/*
 * Payload for NotificationApi.Unregister; it holds the device id and platform but no handle.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Main.Notification.V1;

namespace MILEZO.MOB.Api.Notifications
{
    public class UnregisterRequestData : IUnregisterRequestData
    {
        public string DeviceId { get; set; }
        public string Platform { get; set; }
    }
}
