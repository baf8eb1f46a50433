/*
 * Defines the nanometre as a length unit in the Metre category for metric and scientific systems.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class Nanometre : BaseUnit
    {
        public Nanometre()
        {
            Id = "Nanometre (nm)";
            Category = "Metre";
            Name = "Nanometre";
            Direction = UnitDirection.Right;
            
            Symbol = "nm";
            // This is 10⁻⁹ of Metre's factor 1, or a thousandth of the Micrometre factor.
            FactorToBase = 0.000000001m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
        }
    }
}
