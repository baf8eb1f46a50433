/*
 * Notification registration request that pairs a DeviceId with a Handle and a Platform, all held
 * as strings.
 */
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.Main.Notification.V1
{
    public interface IRegisterRequestData : IBaseRequestData
    {
        string DeviceId { get; set; }
        string Handle { get; set; }
        string Platform { get; set; }
    }
}
