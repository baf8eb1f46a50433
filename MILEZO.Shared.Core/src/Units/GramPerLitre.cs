/*
 * Defines g/l in the KilogramPerCubicMetre category with factor 1, one thousandth of
 * KilogramPerLitre's 1000, with zero offset and Metric as its only system.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class GramPerLitre : BaseUnit
    {
        public GramPerLitre()
        {
            Id = "GramPerLitre (g/l)";
            Category = "KilogramPerCubicMetre";
            Name = "Gram per litre";
            Direction = UnitDirection.Right;
            Symbol = "g/l";
            FactorToBase = (decimal)1;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Metric);
        }
    }
}
