/*
 * Defines a Us-only gal/s unit in the CubicMetrePerSecond category with factor 0.003785411784,
 * matching UsLiquidGallon; ImperialGallonPerSecond uses the same gal/s symbol, so Id distinguishes
 * them.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class UsLiquidGallonPerSecond : BaseUnit
    {
        public UsLiquidGallonPerSecond()
        {
            Id = "USLiquidGallonPerSecond (gal/s)";
            Category = "CubicMetrePerSecond";
            Name = "US liquid gallons per second";
            Direction = UnitDirection.Right;
            Symbol = "gal/s";
            FactorToBase = 0.003785411784m;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Us);
        }
    }
}
