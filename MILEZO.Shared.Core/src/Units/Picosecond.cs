/*
 * Defines the picosecond as a Second-category time unit for metric, US, scientific and imperial
 * systems.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class Picosecond : BaseUnit
    {
        public Picosecond()
        {
            Id = "Picosecond (ps)";
            Category = "Second";
            Name = "Picosecond";
            Direction = UnitDirection.Right;
            
            Symbol = "ps";
            // This is 10⁻¹² of the Second factor 1, or a thousandth of the Nanosecond factor of
            // 0.000000001.
            FactorToBase = 0.000000000001m;
            OffsetToBase = 0m;
            
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
