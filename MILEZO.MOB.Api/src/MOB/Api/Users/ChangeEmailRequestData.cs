/*
 * Body for changing the account email, confirmed by the password.
 */
using MILEZO.Shared.Plugins.Main.User.V1;

namespace MILEZO.MOB.Api.Users
{
    public class ChangeEmailRequestData : IChangeEmailRequestData
    {
        public string NewEmail { get; set; }
        public string Password { get; set; }
        public long? ClTime { get; set; }
    }
}
