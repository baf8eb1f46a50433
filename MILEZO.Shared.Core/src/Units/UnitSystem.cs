/*
 * Metric is set to 0, and later members count up to Default at 5.
 */
namespace MILEZO.Shared.Core.Units
{
    public enum UnitSystem
    {
        Metric = 0,
        Us,
        Imperial,
        Scientific,
        None,
        Default
    }
}
