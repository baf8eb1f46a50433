/*
 * Defines parts per billion as a Relation-category ratio for metric, US, scientific and imperial
 * systems.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class PartsPerBillion : BaseUnit
    {
        public PartsPerBillion()
        {
            Id = "PartsPerBillion (ppb)";
            Category = "Relation";
            Name = "Parts per billion";
            Direction = UnitDirection.Right;

            Symbol = "ppb";
            // One part in 10⁹ gives 0.000000001 against SimpleRelation's factor of 1, so 1000 ppb
            // match 1 ppm.
            FactorToBase = 0.000000001m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
