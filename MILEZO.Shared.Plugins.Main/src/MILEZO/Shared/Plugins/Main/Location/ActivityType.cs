/*
 * Location activity kinds, numbered explicitly from zero to four.
 */
namespace MILEZO.Shared.Plugins.Main.Location
{
    public enum ActivityType
    {
        Cleaning = 0,
        CleaningDrinkingSystem = 1,
        Disinfection = 2,
        PestControl = 3,
        EmergencyPowerSupplyTest = 4
    }
}
