/*
 * Registers the US fluid ounce in the "CubicMetre" volume category for the US system only. Because
 * it shares that Category string with litres and gallons, it converts against them through m³.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class FluidOunce : BaseUnit
    {
        public FluidOunce()
        {
            Id = "FluidOunce (fl oz)";
            Category = "CubicMetre";
            Name = "Fluid ounce";
            Direction = UnitDirection.Right;
            Symbol = "fl oz";
            // One US fluid ounce is 1/128 of a US liquid gallon: 0.003785411784 / 128 =
            // 0.0000295735295625 m³.
            FactorToBase = 0.0000295735295625m;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Us);
        }
    }
}
