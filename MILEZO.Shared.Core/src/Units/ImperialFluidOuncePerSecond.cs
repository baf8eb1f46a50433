/*
 * Defines an Imperial-only flow unit in the CubicMetrePerSecond category with factor 0.00002841,
 * matching ImperialFluidOunce; its symbol fl oz/s equals FluidOuncePerSecond's, so Symbol alone
 * cannot tell the two apart.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class ImperialFluidOuncePerSecond : BaseUnit
    {
        public ImperialFluidOuncePerSecond()
        {
            Id = "ImperialFluidOuncePerSecond (fl oz/s)";
            Category = "CubicMetrePerSecond";
            Name = "Imperial fluid ounces per second";
            Direction = UnitDirection.Right;
            Symbol = "fl oz/s";
            FactorToBase = 0.00002841m;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
