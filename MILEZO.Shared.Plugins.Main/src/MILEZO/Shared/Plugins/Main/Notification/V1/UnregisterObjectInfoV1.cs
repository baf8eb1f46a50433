namespace MILEZO.Shared.Plugins.Main.Notification.V1
{
    /// <summary>
    /// Version 1 keeps the base unregister rules unchanged.
    /// </summary>
    public class UnregisterObjectInfoV1 : UnregisterObjectInfo { }
}
