/*
 * Defines the picometre as a length unit in the Metre category for metric and scientific systems.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class Picometre : BaseUnit
    {
        public Picometre()
        {
            Id = "Picometre (pm)";
            Category = "Metre";
            Name = "Picometre";
            Direction = UnitDirection.Right;
            
            Symbol = "pm";
            // This is 10⁻¹² of Metre's factor 1, or a thousandth of the Nanometre factor.
            FactorToBase = 0.000000000001m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
        }
    }
}
