/*
 * Defines J as the factor-1 unit of the Joule category, against which Calorie (4.186) and WattHour
 * (3600) state their factors; it has zero offset and appears in all four unit systems.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class Joule : BaseUnit
    {
        public Joule()
        {
            Id = "Joule (J)";
            Category = "Joule";
            Name = "Joule";
            Direction = UnitDirection.Right;
            Symbol = "J";
            FactorToBase = 1;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
