namespace MILEZO.MOB.Api.Locations
{
    /// <summary>
    /// Production type numbers stored on a location; equipment types (layer housing) apply only to
    /// BABYCHICK (layer commercial) and GROWER (layer breeder) houses.
    /// </summary>
    public enum ProductionTypeConstants
    {
        BABYCHICK = 4,
        FAMAMILK = 1,
        GROWER = 5
    }
}
