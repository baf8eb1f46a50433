/*
 * Body for a forgot-password request, carrying only the email.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Main.User.V1;

namespace MILEZO.MOB.Api.Users
{
    public class ForgotPasswordRequestData : IForgotPasswordRequestData
    {
        public string Email { get; set; }
    }
}
