/*
 * Defines the kilometre as a length unit in the Metre category for metric and scientific systems.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class Kilometre : BaseUnit
    {
        public Kilometre()
        {
            Id = "Kilometre (km)";
            Category = "Metre";
            Name = "Kilometre";
            Direction = UnitDirection.Right;
            
            Symbol = "km";
            // This is 1000 times Metre's factor 1, so 2.5 km match 2500 m.
            FactorToBase = 1000m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
        }
    }
}
