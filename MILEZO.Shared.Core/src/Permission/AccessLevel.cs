/*
 * Implicit values are NoAccess 0, ReadOnly 1 and ReadWrite 2, so an unset value is NoAccess.
 */
namespace MILEZO.Shared.Core.Permission
{
    public enum AccessLevel
    {
        NoAccess,
        ReadOnly,
        ReadWrite
    }
}
