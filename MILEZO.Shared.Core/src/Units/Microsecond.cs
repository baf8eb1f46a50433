/*
 * Defines the microsecond as a Second-category time unit for metric, US, scientific and imperial
 * systems.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class Microsecond : BaseUnit
    {
        public Microsecond()
        {
            Id = "Microsecond (µs)";
            Category = "Second";
            Name = "Microsecond";
            Direction = UnitDirection.Right;
            
            Symbol = "µs";
            // This is one millionth of the Second factor 1, or a thousandth of the Millisecond
            // factor of 0.001.
            FactorToBase = 0.000001m;
            OffsetToBase = 0m;
            
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
