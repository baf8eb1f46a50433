/*
 * Defines percent as a Relation-category ratio for metric, US, scientific and imperial systems.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class Percent : BaseUnit
    {
        public Percent()
        {
            Id = "Percent (%)";
            Category = "Relation";
            Name = "Percent";
            Direction = UnitDirection.Right;

            Symbol = "%";
            // This is one hundredth of SimpleRelation's factor 1, so 25 % match 0.25.
            FactorToBase = 0.01m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
