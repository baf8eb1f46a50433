/*
 * Defines millilitres per litre as a Relation-category ratio for metric and scientific systems.
 */
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Units
{
    public class MilliLitrePerLitre : BaseUnit
    {
        public MilliLitrePerLitre()
        {
            Id = "MilliLitrePerLitre (ml/l)";
            Category = "Relation";
            Name = "Millilitre per litre";
            Direction = UnitDirection.Right;
            
            Symbol = "ml/l";
            // 1 ml over 1000 ml gives 0.001, the same factor as Permille and GramPerKilogram.
            FactorToBase = 0.001m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
        }
    }
}
