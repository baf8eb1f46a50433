/*
 * Choices for narrowing activity logs to farm, location or silo categories.
 */
namespace MILEZO.MOB.Plugins.ActivityLogMngt.Core.ResourcesData.ActivityLogs
{
    public enum CategoryTypeFilter
    {
        All,
        FarmOnly,
        LocationOnly,
        SiloOnly
    }
}
