/*
 * Defines per mill as a Relation-category ratio for metric, US, scientific and imperial systems.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class Permille : BaseUnit
    {
        public Permille()
        {
            Id = "Permille (‰)";
            Category = "Relation";
            Name = "Per mill";
            Direction = UnitDirection.Right;

            Symbol = "‰";
            // This is one thousandth of SimpleRelation's factor 1, so 10 ‰ match 1 %.
            FactorToBase = 0.001m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
