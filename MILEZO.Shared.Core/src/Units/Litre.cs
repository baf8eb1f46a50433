/*
 * Defines the litre in the CubicMetre category with factor 0.001, a thousand times Millilitre's,
 * zero offset and Metric as its only system.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class Litre : BaseUnit
    {
        public Litre()
        {
            Id = "Litre (ℓ)";
            Category = "CubicMetre";
            Name = "Litre";
            Direction = UnitDirection.Right;
            Symbol = "ℓ";
            FactorToBase = 0.001M;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Metric);
        }
    }
}
