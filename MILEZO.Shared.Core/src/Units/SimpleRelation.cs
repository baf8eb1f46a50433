/*
 * Defines a plain ratio with factor 1 for metric, US, scientific and imperial systems. It is the
 * reference that Percent, Permille, PartsPerMillion and the other Relation-category units scale
 * against.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class SimpleRelation : BaseUnit
    {
        public SimpleRelation()
        {
            Id = "SimpleRelation ()";
            Category = "Relation";
            Name = "Simple relation";
            Direction = UnitDirection.Right;
            
            Symbol = string.Empty;
            FactorToBase = 1m;
            OffsetToBase = 0m;
            
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
