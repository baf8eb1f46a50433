/*
 * Defines parts per million as a Relation-category ratio for metric, US, scientific and imperial
 * systems.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class PartsPerMillion : BaseUnit
    {
        public PartsPerMillion()
        {
            Id = "PartsPerMillion (ppm)";
            Category = "Relation";
            Name = "Parts per million";
            Direction = UnitDirection.Right;
            
            Symbol = "ppm";
            // One part in 10⁶ gives 0.000001 against SimpleRelation's factor of 1, so 10000 ppm
            // match 1 %.
            FactorToBase = 0.000001m;
            OffsetToBase = 0m;
            
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
