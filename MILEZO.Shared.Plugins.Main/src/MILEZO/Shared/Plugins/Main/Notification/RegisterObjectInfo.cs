using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Notification
{
    /// <summary>
    /// A device registration needs both a handle of up to 500 characters and a device id of up to
    /// 256.
    /// </summary>
    public class RegisterObjectInfo
    {
        public virtual StringPropMetadata Handle => new StringPropMetadata(mandatory: true, maxLength: 500);
        public virtual StringPropMetadata DeviceId => new StringPropMetadata(mandatory: true, maxLength: 256);
    }
}
