/*
 * Defines the imperial fluid ounce in the CubicMetre category with factor 0.00002841 and zero
 * offset, Imperial only; its flow counterpart ImperialFluidOuncePerSecond reuses the same factor.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class ImperialFluidOunce : BaseUnit
    {
        public ImperialFluidOunce()
        {
            Id = "ImperialFluidOunce (fl oz)";
            Category = "CubicMetre";
            Name = "Imperial fluid ounce";
            Direction = UnitDirection.Right;
            Symbol = "fl oz";
            FactorToBase = 0.00002841m;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
