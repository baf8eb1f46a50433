namespace MILEZO.MOB.Api.Locations
{
    /// <summary>
    /// Production type numbers stored on a location; equipment types apply only to BABYCHICK and
    /// GROWER houses.
    /// </summary>
    public enum ProductionTypeConstants
    {
        BABYCHICK,
        FAMAMILK,
        GROWER
    }
}
