/*
 * Defines gal/s in the CubicMetrePerSecond category with factor 0.00454609, the same as
 * ImperialGallon, Imperial only; UsLiquidGallonPerSecond shares the gal/s symbol, so Id
 * distinguishes the two.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class ImperialGallonPerSecond : BaseUnit
    {
        public ImperialGallonPerSecond()
        {
            Id = "ImperialGallonPerSecond (gal/s)";
            Category = "CubicMetrePerSecond";
            Name = "Imperial gallons per second";
            Direction = UnitDirection.Right;
            Symbol = "gal/s";
            FactorToBase = 0.00454609m;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
