/*
 * Defines Hz as the factor-1 unit of the Hertz category, against which PerMinute, Megahertz and
 * Gigahertz give their factors; it has zero offset and is listed under all four unit systems.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class Hertz : BaseUnit
    {
        public Hertz()
        {
            Id = "Hertz (Hz)";
            Category = "Hertz";
            Name = "Hertz";
            Direction = UnitDirection.Right;
            Symbol = "Hz";
            FactorToBase = 1;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
