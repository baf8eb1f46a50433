/*
 * Defines GHz in the Hertz category with factor 1000000000, a thousand times Megahertz's 1000000
 * and a billion times Hertz's 1, with zero offset and support in all four unit systems.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class Gigahertz : BaseUnit
    {
        public Gigahertz()
        {
            Id = "Gigahertz (GHz)";
            Category = "Hertz";
            Name = "Gigahertz";
            Direction = UnitDirection.Right;
            Symbol = "GHz";
            FactorToBase = 1000000000;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
