/*
 * Categories for activity logs: farm, location, silo and four production species.
 */
namespace MILEZO.MOB.Data.Logs
{
    public enum ActivityCategory
    {
        Farm,

        Location,
        Silo,

        #region Species
        ChickenBroiler,
        TurkeyBroiler,
        DuckBroiler,
        LayerCommercial,
        #endregion
    }
}
