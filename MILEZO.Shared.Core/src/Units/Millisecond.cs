/*
 * Defines the millisecond as a Second-category time unit for metric, US, scientific and imperial
 * systems.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class Millisecond : BaseUnit
    {
        public Millisecond()
        {
            Id = "Millisecond (ms)";
            Category = "Second";
            Name = "Millisecond";
            Direction = UnitDirection.Right;
            
            Symbol = "ms";
            // This is one thousandth of the Second factor 1, so 1500 ms match 1.5 s.
            FactorToBase = 0.001m;
            OffsetToBase = 0m;
            
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
