/*
 * Holds the device id and platform that Unregister sends; unlike RegisterData, it has no handle.
 */
namespace MILEZO.MOB.Data.Notifications
{
    public class UnregisterData
    {
        public string DeviceId { get; set; }
        public string Platform { get; set; }

        public UnregisterData()
        {
        }
    }
}
