/*
 * Silo activity kinds; each member's numeric value is set explicitly.
 */
namespace MILEZO.Shared.Plugins.Main.Silo
{
    public enum ActivityType
    {
        FillLevel = 0,
        FeedDelivery = 1,
        Unload = 2,
        Cleaning = 3,
        Maintenance = 4,
        Disinfection = 5
    }
}
