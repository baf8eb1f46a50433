/*
 * Password-change request holding the old and new password as strings.
 */
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.Main.User.V1
{
    public interface IChangePasswordRequestData : IBaseRequestData
    {
        string OldPassword { get; set; }
        string NewPassword { get; set; }
    }
}
