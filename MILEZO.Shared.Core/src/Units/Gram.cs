/*
 * Defines the gram in the Kilogram category with factor 0.001, one thousandth of Kilogram's 1,
 * with zero offset; it is offered in Metric and Scientific.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class Gram : BaseUnit
    {
        public Gram()
        {
            Id = "Gram (g)";
            Category = "Kilogram";
            Name = "Gram";
            Direction = UnitDirection.Right;
            Symbol = "g";
            FactorToBase = (decimal)0.001;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
        }
    }
}
