/*
 * Defines l/s in the CubicMetrePerSecond category with factor 0.001, one thousand times
 * MilliLitrePerSecond's 0.000001, with zero offset and Metric as its only system.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class LitrePerSecond : BaseUnit
    {
        public LitrePerSecond()
        {
            Id = "LitrePerSecond (l/s)";
            Category = "CubicMetrePerSecond";
            Name = "Litre per second";
            Direction = UnitDirection.Right;
            Symbol = "l/s";
            FactorToBase = (decimal)0.001;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Metric);
        }
    }
}
