/*
 * Carries the device id, handle and platform that Register maps into a RegisterRequestData.
 */
namespace MILEZO.MOB.Data.Notifications
{
    public class RegisterData
    {
        public string DeviceId { get; set; }
        public string Handle { get; set; }
        public string Platform { get; set; }

        public RegisterData()
        {
        }
    }
}
