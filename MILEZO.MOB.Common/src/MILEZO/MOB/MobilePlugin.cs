/*
 * Lists the mobile app's plugin areas as enum values, with Api first as the default.
 */
namespace MILEZO.MOB
{
    public enum MobilePlugin
    {
        Api,
        Data,
        Core,
        Main,
        Batch,
        Silo,
        Alarm,
        Masterdata,
        ActivityLog,
        Productions,
        Assessment
    }
}
