/*
 * Defines MHz in the Hertz category with factor 1000000, a million times Hertz's 1 and a
 * thousandth of Gigahertz's 1000000000, with zero offset and support in all four unit systems.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class Megahertz : BaseUnit
    {
        public Megahertz()
        {
            Id = "Megahertz (MHz)";
            Category = "Hertz";
            Name = "Megahertz";
            Direction = UnitDirection.Right;
            Symbol = "MHz";
            FactorToBase = 1000000;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
