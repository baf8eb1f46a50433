/*
 * Body for changing the password, giving both the old and the new value.
 */
using MILEZO.Shared.Plugins.Main.User.V1;

namespace MILEZO.MOB.Api.Users
{
    public class ChangePasswordRequestData : IChangePasswordRequestData
    {
        public string OldPassword { get; set; }
        public string NewPassword { get; set; }
        public long? ClTime { get; set; }
    }
}
