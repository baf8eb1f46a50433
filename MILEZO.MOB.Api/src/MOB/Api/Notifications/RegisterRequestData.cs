/*
 * Payload for NotificationApi.Register: device id, handle and platform, exposed through
 * IRegisterRequestData.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Main.Notification.V1;

namespace MILEZO.MOB.Api.Notifications
{
    public class RegisterRequestData : IRegisterRequestData
    {
        public string DeviceId { get; set; }
        public string Handle { get; set; }
        public string Platform { get; set; }
    }
}
