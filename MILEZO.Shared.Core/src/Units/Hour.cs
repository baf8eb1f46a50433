/*
 * Defines the hour as a Second-category time unit for metric, US, scientific and imperial systems.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class Hour : BaseUnit
    {
        public Hour()
        {
            Id = "Hour (h)";
            Category = "Second";
            Name = "Hour";
            Direction = UnitDirection.Right;
            
            Symbol ="h";
            // 3600 is 60 times the Minute factor of 60.
            FactorToBase = 3600m;
            OffsetToBase = 0m;
            
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
