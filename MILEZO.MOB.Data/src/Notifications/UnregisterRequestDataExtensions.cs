/*
 * Copies the device id and platform of an UnregisterData into a new UnregisterRequestData,
 * unchanged and unchecked.
 */
using MILEZO.MOB.Api.Notifications;

namespace MILEZO.MOB.Data.Notifications
{
    public static class UnregisterRequestDataExtensions
    {
        public static UnregisterRequestData ToApiModel(this UnregisterData requestData)
        {
            return new UnregisterRequestData()
            {
                DeviceId = requestData.DeviceId,
                Platform = requestData.Platform
            };
        }
    }
}
