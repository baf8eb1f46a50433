/*
 * Defines milligrams per kilogram as a Relation-category ratio for metric and scientific systems.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class MilligramPerKilogram : BaseUnit
    {
        public MilligramPerKilogram()
        {
            Id = "MilligramPerKilogram (mg/kg)";
            Category = "Relation";
            Name = "Milligram per kilogram";
            Direction = UnitDirection.Right;

            Symbol = "mg/kg";
            // 1 mg over the 10⁶ mg in a kilogram gives 0.000001, the same factor as
            // PartsPerMillion.
            FactorToBase = 0.000001m;
            OffsetToBase = 0m;
            
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
        }
    }
}
