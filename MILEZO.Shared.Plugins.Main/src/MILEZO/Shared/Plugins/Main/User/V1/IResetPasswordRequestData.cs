/*
 * Password reset request pairing a token with the new password.
 */
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.Main.User.V1
{
    public interface IResetPasswordRequestData : IBaseRequestData
    {
        string Token { get; set; }
        string NewPassword { get; set; }
    }
}
