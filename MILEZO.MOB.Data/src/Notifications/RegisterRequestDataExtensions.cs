/*
 * Maps RegisterData field for field onto RegisterRequestData. Each value is copied unchecked, so
 * null fields stay null.
 */
using MILEZO.MOB.Api.Notifications;

namespace MILEZO.MOB.Data.Notifications
{
    public static class RegisterRequestDataExtensions
    {
        public static RegisterRequestData ToApiModel(this RegisterData requestData)
        {
            return new RegisterRequestData()
            {
                DeviceId = requestData.DeviceId,
                Handle = requestData.Handle,
                Platform = requestData.Platform
            };
        }
    }
}
