/*
 * Defines seconds per 100 grams as a unit in the "SecondPerKilogram" category, offered only in the
 * metric system.
 */
namespace MILEZO.Shared.Core.Units
{
    public class SecondPer100Gram : BaseUnit
    {
        public SecondPer100Gram()
        {
            Id = "SecondPer100Gram (s/100g)";
            #region 1.0.0
            Category = "SecondPerKilogram";
            Name = "Seconds per100 gramm";
            Direction = UnitDirection.Right;
            Symbol = "s/100g";

            // A kilogram holds ten 100 g portions, so against SecondPerKilogram's factor 1 this
            // unit carries 10.
            FactorToBase = 10m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Metric);
            #endregion
        }
    }
}
