/*
 * Defines the imperial gallon in the CubicMetre category with factor 0.00454609, Imperial only;
 * UsLiquidGallon also uses the symbol gal, so Symbol alone does not separate them.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class ImperialGallon : BaseUnit
    {
        public ImperialGallon()
        {
            Id = "ImperialGallon (gal)";
            Category = "CubicMetre";
            Name = "Imperial gallon";
            Direction = UnitDirection.Right;
            Symbol = "gal";
            FactorToBase = 0.00454609m;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
