/*
 * Defines a Us-only flow unit in the CubicMetrePerSecond category with factor 0.0000295735295625;
 * its symbol fl oz/s is shared with ImperialFluidOuncePerSecond, so Id distinguishes them.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class FluidOuncePerSecond : BaseUnit
    {
        public FluidOuncePerSecond()
        {
            Id = "FluidOuncePerSecond (fl oz/s)";
            Category = "CubicMetrePerSecond";
            Name = "Fluidounces per second";
            Direction = UnitDirection.Right;
            Symbol = "fl oz/s";
            FactorToBase = 0.0000295735295625m;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Us);
        }
    }
}
