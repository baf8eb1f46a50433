/*
 * Defines the day as a Second-category time unit for metric, US, scientific and imperial systems.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class Day : BaseUnit
    {
        public Day()
        {
            Id = "Day (d)";
            Category = "Second";
            Name = "Day";
            Direction = UnitDirection.Right;
            
            // Unlike the other units here, the symbol is read from the Resource class rather than
            // written as a literal.
            Symbol = Resource.UnitSymbol_Day;
            // 86400 is 24 times the Hour factor of 3600.
            FactorToBase = 86400m;
            OffsetToBase = 0m;
            
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
