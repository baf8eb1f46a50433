/*
 * Platform identifiers numbered 1 to 5, so default(PlatformType), which is 0, names no member.
 */
namespace MILEZO.Shared.Core
{
    public enum PlatformType
    {
        Shared = 1,
        Server = 2,
        Mobile = 3,
        Web = 4,
        Unknown = 5
    }
}
