/*
 * Registers kg/m³ as the density base for the Metric and Scientific systems. GramPerLitre shares
 * its factor of 1, so g/l and kg/m³ values are the same numbers, while KilogramPerLitre scales
 * them by 1000.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    /// <summary>
    /// Base unit of the "KilogramPerCubicMetre" density category, with factor 1 and offset 0.
    /// </summary>
    public class KilogramPerCubicMetre : BaseUnit
    {
        public KilogramPerCubicMetre()
        {
            Id = "KilogramPerCubicMetre (kg/m³)";
            Category = "KilogramPerCubicMetre";
            Name = "Kilogram per cubic metre";
            Direction = UnitDirection.Right;
            Symbol = "kg/m³";
            FactorToBase = (decimal)1;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
        }
    }
}
