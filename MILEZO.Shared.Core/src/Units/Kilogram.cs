/*
 * Defines kg as the factor-1 unit of the Kilogram category that Gram, Microgram, Ton, Ounce, Dram
 * and Grain scale against; it has zero offset and is Metric and Scientific.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class Kilogram : BaseUnit
    {
        public Kilogram()
        {
            Id = "Kilogram (kg)";
            Category = "Kilogram";
            Name = "Kilogram";
            Direction = UnitDirection.Right;
            Symbol = "kg";
            FactorToBase = (decimal)1;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
        }
    }
}
