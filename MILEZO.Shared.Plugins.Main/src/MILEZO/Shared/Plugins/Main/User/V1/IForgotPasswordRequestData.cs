/*
 * Forgot-password request carrying only the account email.
 */
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.Main.User.V1
{
    public interface IForgotPasswordRequestData : IBaseRequestData
    {
        string Email { get; set; }
    }
}
