/*
 * Defines the US liquid gallon in the CubicMetre category with factor 0.003785411784, Us only; it
 * shares the symbol gal with ImperialGallon, so Id separates them.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class UsLiquidGallon : BaseUnit
    {
        public UsLiquidGallon()
        {
            Id = "USLiquidGallon (gal)";
            Category = "CubicMetre";
            Name = "US liquid gallon";
            Direction = UnitDirection.Right;
            Symbol = "gal";
            FactorToBase = 0.003785411784m;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Us);
        }
    }
}
