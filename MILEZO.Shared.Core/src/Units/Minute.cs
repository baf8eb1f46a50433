/*
 * Defines the minute as a Second-category time unit for metric, US, scientific and imperial
 * systems.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class Minute : BaseUnit
    {
        public Minute()
        {
            Id = "Minute (min)";
            Category = "Second";
            Name = "Minute";
            Direction = UnitDirection.Right;
            
            Symbol = "min";
            // A minute is 60 seconds, and the Hour factor of 3600 is 60 of these.
            FactorToBase = 60m;
            OffsetToBase = 0m;
            
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
