/*
 * Defines the millimetre as a length unit in the Metre category for metric and scientific systems.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class Millimetre : BaseUnit
    {
        public Millimetre()
        {
            Id = "Millimetre (mm)";
            Category = "Metre";
            Name = "Millimetre";
            Direction = UnitDirection.Right;
            
            Symbol = "mm";
            // This is one thousandth of Metre's factor 1, so 25.4 mm match one Inch at 0.0254.
            FactorToBase = 0.001m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
        }
    }
}
