/*
 * Defines kg/l in the KilogramPerCubicMetre category with factor 1000, a thousand times
 * GramPerLitre's 1, zero offset, and Metric as its only supported unit system.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class KilogramPerLitre : BaseUnit
    {
        public KilogramPerLitre()
        {
            Id = "KilogramPerLitre (kg/l)";
            Category = "KilogramPerCubicMetre";
            Name = "Kilogram per litre";
            Direction = UnitDirection.Right;
            Symbol = "kg/l";
            FactorToBase = (decimal)1000;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Metric);
        }
    }
}
