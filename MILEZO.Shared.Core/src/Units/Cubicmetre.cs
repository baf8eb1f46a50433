/*
 * Defines m³ as the factor-1 unit of the CubicMetre category that Litre, Millilitre and gallon
 * factors are set against; its Id reads CubicMetre despite the class spelling.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class Cubicmetre : BaseUnit
    {
        public Cubicmetre()
        {
            Id = "CubicMetre (m³)";
            Category = "CubicMetre";
            Name = "Cubicmetre";
            Direction = UnitDirection.Right;
            Symbol ="m³";
            FactorToBase = 1;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
        }
    }
}
