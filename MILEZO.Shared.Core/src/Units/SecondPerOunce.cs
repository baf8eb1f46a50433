/*
 * Defines seconds per ounce as a unit in the "SecondPerKilogram" category, offered in the US and
 * imperial systems.
 */
namespace MILEZO.Shared.Core.Units
{
    public class SecondPerOunce : BaseUnit
    {
        public SecondPerOunce()
        {
            Id = "SecondPerOunce (s/oz)";
            #region 1.0.0
            Category = "SecondPerKilogram";
            Name = "Second per ounce";
            Direction = UnitDirection.Right;
            Symbol = "s/oz";

            // This factor is 16 times SecondPerPound's 2.20462262184878, matching sixteen ounces
            // to the pound, against s/kg at 1.
            FactorToBase = 35.273962105112m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
            #endregion
        }
    }
}
