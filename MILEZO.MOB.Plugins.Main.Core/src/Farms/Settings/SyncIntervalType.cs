/*
 * Sync interval choices named from 5 to 60 minutes; the underlying values are ordinals 0 to 4.
 */
namespace MILEZO.MOB.Plugins.Main.Core.Farms.Settings
{
    public enum SyncIntervalType
    {
        Minutes5,
        Minutes10,
        Minutes20,
        Minutes30,
        Minutes60,
    }
}
