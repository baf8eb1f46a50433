/*
 * Defines the centimetre as a metric length unit in the Metre category, scaled against the Metre
 * unit.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class Centimetre : BaseUnit
    {
        public Centimetre()
        {
            Id = "Centimetre (cm)";
            Category = "Metre";
            Name = "Centimetre";
            Direction = UnitDirection.Right;

            Symbol = "cm";
            // 0.01 is one hundredth of Metre's factor 1, so 100 cm match 1 m.
            FactorToBase = 0.01m;
            OffsetToBase = 0m;
            
            SupportedUnitSystem.Add(UnitSystem.Metric);
        }
    }
}
