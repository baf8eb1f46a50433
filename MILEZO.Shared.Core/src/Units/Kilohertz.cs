/*
 * Registers the kilohertz in the "Hertz" category with no offset, listed under all four unit
 * systems like Hertz itself. Gigahertz and Megahertz use the same pattern with factors of 10⁹ and
 * 10⁶.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class Kilohertz : BaseUnit
    {
        public Kilohertz()
        {
            Id = "Kilohertz (kHz)";
            Category = "Hertz";
            Name = "Kilohertz";
            Direction = UnitDirection.Right;
            Symbol = "kHz";
            // One kHz is 1000 Hz, so 50 kHz converts to 50,000 Hz.
            FactorToBase = 1000;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
