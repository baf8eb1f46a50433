/*
 * Defines seconds per kilogram, the unit with factor 1 in the "SecondPerKilogram" category,
 * offered in the metric and scientific systems.
 */
namespace MILEZO.Shared.Core.Units
{
    public class SecondPerKilogram : BaseUnit
    {
        public SecondPerKilogram()
        {
            Id = "SecondPerKilogram (s/kg)";
            #region 1.0.0
            Category = "SecondPerKilogram";
            Name = "Second per kilogram";
            Direction = UnitDirection.Right;
            Symbol = "s/kg";

            // The other units of this category are scaled against this 1: 10 for s/100g, 2.2046…
            // for s/lb, 35.27… for s/oz.
            FactorToBase = 1m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
            #endregion
        }
    }
}
