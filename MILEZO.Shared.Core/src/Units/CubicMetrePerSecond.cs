/*
 * Defines m³/s as the factor-1 unit of the CubicMetrePerSecond category, against which the litre,
 * gallon, fluid-ounce and cubic-foot flow units state their factors; offered in Metric and
 * Scientific.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class CubicMetrePerSecond : BaseUnit
    {
        public CubicMetrePerSecond()
        {
            Id = "CubicMetrePerSecond (m³/s)";
            Category = "CubicMetrePerSecond";
            Name = "Cubicmetres per second";
            Direction = UnitDirection.Right;
            Symbol = "m³/s";
            FactorToBase = (decimal)1;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
        }
    }
}
