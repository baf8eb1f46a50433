/*
 * Defines the nanosecond as a Second-category time unit for metric, US, scientific and imperial
 * systems.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class Nanosecond : BaseUnit
    {
        public Nanosecond()
        {
            Id = "Nanosecond (ns)";
            Category = "Second";
            Name = "Nanosecond";
            Direction = UnitDirection.Right;
            
            Symbol = "ns";
            // This is 10⁻⁹ of the Second factor 1, or a thousandth of the Microsecond factor of
            // 0.000001.
            FactorToBase = 0.000000001m;
            OffsetToBase = 0m;
            
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
