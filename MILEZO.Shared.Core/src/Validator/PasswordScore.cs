/*
 * Password strength scale from TooShort at 0 to Strong at 4, explicitly numbered.
 */
namespace MILEZO.Shared.Core.Validator
{
    public enum PasswordScore
    {
        TooShort = 0,
        Weak = 1,
        Fair = 2,
        Good = 3,
        Strong = 4
    }
}
