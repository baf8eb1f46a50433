/*
 * Registers ounces per cubic inch as a density unit in the "KilogramPerCubicMetre" category for
 * the US and Imperial systems. Its factor is Ounce's kg value divided by one in³ in m³.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class OuncePerCubicInch : BaseUnit
    {
        public OuncePerCubicInch()
        {
            Id = "OuncePerCubicInch (oz/in³)";
            Category = "KilogramPerCubicMetre";
            Name = "Ounce per cubic inch";
            Direction = UnitDirection.Right;
            Symbol = "oz/in³";
            // 0.028349523 kg / 0.000016387064 m³ ≈ 1729.99403675973 kg/m³ per oz/in³.
            FactorToBase = 1729.99403675973m;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
