/*
 * Configures a Calorie unit in the Joule category with factor 4.186 against Joule's 1, no offset,
 * right direction, and membership in Metric, Us and Imperial but not Scientific.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class Calorie : BaseUnit
    {
        public Calorie()
        {
            Id = "Calorie (cal)";
            Category = "Joule";
            Name = "Calorie";
            Direction = UnitDirection.Right;
            Symbol = "cal";
            FactorToBase = 4.186M;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
