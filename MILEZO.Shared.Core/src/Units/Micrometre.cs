/*
 * Defines the micrometre as a length unit in the Metre category for metric and scientific systems.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class Micrometre : BaseUnit
    {
        public Micrometre()
        {
            Id = "Micrometre (µm)";
            Category = "Metre";
            Name = "Micrometre";
            Direction = UnitDirection.Right;
            
            Symbol = "µm";
            // This is one millionth of Metre's factor 1, so 1000 µm match 1 mm.
            FactorToBase = 0.000001m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
        }
    }
}
