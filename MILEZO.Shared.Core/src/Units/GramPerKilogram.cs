/*
 * Defines grams per kilogram as a dimensionless ratio in the Relation category for metric and
 * scientific systems.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class GramPerKilogram : BaseUnit
    {
        public GramPerKilogram() 
        {
            Id = "GramPerKilogram (g/kg)";
            Category = "Relation";
            Name = "Grams per kilogram";
            Direction = UnitDirection.Right;

            Symbol = "g/kg";
            // 1 g over 1000 g gives 0.001, the same as the Permille factor.
            FactorToBase = 0.001m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
        }
    }
}
