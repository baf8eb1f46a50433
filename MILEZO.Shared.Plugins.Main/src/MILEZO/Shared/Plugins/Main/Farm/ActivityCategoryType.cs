/*
 * Categories for farm activity log entries, numbered explicitly from zero to six.
 */
namespace MILEZO.Shared.Plugins.Main.Farm
{
    public enum ActivityCategoryType
    {
        Farm = 0,
        Location = 1,
        Silo = 2,
        Broiler = 3,
        Turkey = 4,
        Duck = 5,
        Layer = 6
    }
}
