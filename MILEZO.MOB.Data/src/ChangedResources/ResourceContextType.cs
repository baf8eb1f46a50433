/*
 * Names the scope a changed resource belongs to, from none through user and organization to farm.
 */
namespace MILEZO.MOB.Data.ChangedResources
{
    public enum ResourceContextType
    {
        None,
        User,
        Organization,
        GlobalFarm,
        Farm,
    }
}
