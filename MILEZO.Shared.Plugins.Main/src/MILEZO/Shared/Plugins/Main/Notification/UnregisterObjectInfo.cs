using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Notification
{
    /// <summary>
    /// Unregistering needs only the device id, with the same 256-character limit as registering.
    /// </summary>
    public class UnregisterObjectInfo
    {
        public virtual StringPropMetadata DeviceId => new StringPropMetadata(mandatory: true, maxLength: 256);
    }
}
