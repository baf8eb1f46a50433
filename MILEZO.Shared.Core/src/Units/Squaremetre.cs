/*
 * Defines the square metre, the unit with factor 1 in the "SquareMetre" category, offered in the
 * metric and scientific systems.
 */
namespace MILEZO.Shared.Core.Units
{
    public class Squaremetre : BaseUnit
    {
        public Squaremetre()
        {
            Id = "SquareMetre (m²)";
            #region 1.0.0
            Category = "SquareMetre";
            Name = "Squaremetre";
            Direction = UnitDirection.Right;
            Symbol = "m²";

            // The other area units are scaled against this 1, from ft² at 0.09290304 up to mile²
            // at 2589988.
            FactorToBase = 1m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
            #endregion
        }
    }
}
