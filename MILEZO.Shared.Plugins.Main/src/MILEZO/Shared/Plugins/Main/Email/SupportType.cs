/*
 * Kinds of support email, numbered explicitly from zero to three.
 */
namespace MILEZO.Shared.Plugins.Main.Email
{
    public enum SupportType
    {
        Account = 0,
        Bug = 1,
        Technical = 2,
        Other = 3,
    }
}
