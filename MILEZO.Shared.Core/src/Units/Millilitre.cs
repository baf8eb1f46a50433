/*
 * Defines the millilitre in the CubicMetre category with factor 0.000001, one thousandth of
 * Litre's 0.001, zero offset, and support in Metric and Scientific, unlike Metric-only Litre.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class Millilitre : BaseUnit
    {
        public Millilitre()
        {
            Id = "Millilitre (mℓ)";
            Category = "CubicMetre";
            Name = "Millilitre";
            Direction = UnitDirection.Right;
            Symbol = "mℓ";
            FactorToBase = 0.000001M;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
        }
    }
}
