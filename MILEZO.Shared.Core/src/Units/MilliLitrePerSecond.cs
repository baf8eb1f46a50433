/*
 * Defines ml/s in the CubicMetrePerSecond category with factor 0.000001, one thousandth of
 * LitrePerSecond's 0.001 and equal to Millilitre's volume factor, with zero offset, in Metric and
 * Scientific.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class MilliLitrePerSecond : BaseUnit
    {
        public MilliLitrePerSecond()
        {
            Id = "MilliLitrePerSecond (ml/s)";
            Category = "CubicMetrePerSecond";
            Name = "Millilitre per second";
            Direction = UnitDirection.Right;
            Symbol = "ml/s";
            FactorToBase = (decimal)0.000001;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
        }
    }
}
