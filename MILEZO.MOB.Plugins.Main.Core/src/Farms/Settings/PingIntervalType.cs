/*
 * Ping interval choices named from 5 to 120 seconds; the underlying values are ordinals 0 to 5.
 */
namespace MILEZO.MOB.Plugins.Main.Core.Farms.Settings
{
    public enum PingIntervalType
    {
        Seconds5,
        Seconds10,
        Seconds15,
        Seconds30,
        Seconds60,
        Seconds120,
    }
}
