/*
 * Request for changing a user's email, carrying the new address and password.
 */
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.Main.User.V1
{
    public interface IChangeEmailRequestData : IBaseRequestData
    {
        string NewEmail { get; set; }
        string Password { get; set; }
    }
}
