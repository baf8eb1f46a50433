/*
 * Defines µg in the Kilogram category with factor 0.000000001, one millionth of Gram's 0.001, zero
 * offset, in Metric and Scientific; the decimal comes from casting a double literal.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class Microgram : BaseUnit
    {
        public Microgram()
        {
            Id = "Microgram (µg)";
            Category = "Kilogram";
            Name = "Microgram";
            Direction = UnitDirection.Right;
            Symbol = "µg";
            FactorToBase = (decimal)0.000000001;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
        }
    }
}
