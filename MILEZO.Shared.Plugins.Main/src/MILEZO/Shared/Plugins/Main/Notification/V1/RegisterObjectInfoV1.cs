namespace MILEZO.Shared.Plugins.Main.Notification.V1
{
    /// <summary>
    /// Version 1 keeps the base register rules unchanged.
    /// </summary>
    public class RegisterObjectInfoV1 : RegisterObjectInfo { }
}
