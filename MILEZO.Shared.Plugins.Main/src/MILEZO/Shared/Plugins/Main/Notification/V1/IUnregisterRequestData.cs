/*
 * Notification unregistration request, like registration but without a Handle.
 */
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.Main.Notification.V1
{
    public interface IUnregisterRequestData : IBaseRequestData
    {
        string DeviceId { get; set; }
        string Platform { get; set; }
    }
}
