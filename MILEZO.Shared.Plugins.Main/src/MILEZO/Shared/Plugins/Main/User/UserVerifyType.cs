/*
 * Verification state of a user, with explicitly fixed numeric values.
 */
namespace MILEZO.Shared.Plugins.Main.User
{
    public enum UserVerifyType
    {
        Pending = 0,
        Verified = 1,
    }
}
