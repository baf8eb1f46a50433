/*
 * Defines seconds per pound as a unit in the "SecondPerKilogram" category, offered in the US and
 * imperial systems.
 */
namespace MILEZO.Shared.Core.Units
{
    public class SecondPerPound : BaseUnit
    {
        public SecondPerPound()
        {
            Id = "SecondPerPound (s/lb)";
            #region 1.0.0
            Category = "SecondPerKilogram";
            Name = "Second per pound";
            Direction = UnitDirection.Right;
            Symbol = "s/lb";

            // Measured against s/kg at factor 1; SecondPerOunce's 35.273962105112 is exactly
            // sixteen times this value.
            FactorToBase = 2.20462262184878m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
            #endregion
        }
    }
}
