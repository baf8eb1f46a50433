/*
 * Defines kg/s as the factor-1 unit of the KilogramPerSecond category, the scale PoundPerSecond,
 * OuncePerSecond and OuncePerMinute set their factors against; it has zero offset and is Metric
 * and Scientific.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class KilogramPerSecond : BaseUnit
    {
        public KilogramPerSecond()
        {
            Id = "KilogramPerSecond (kg/s)";
            Category = "KilogramPerSecond";
            Name = "Kilogram per second";
            Direction = UnitDirection.Right;
            Symbol = "kg/s";
            FactorToBase = 1m;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
        }
    }
}
