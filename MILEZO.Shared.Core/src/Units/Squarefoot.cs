/*
 * Defines the square foot as a unit in the "SquareMetre" category, offered in the US and imperial
 * systems.
 */
namespace MILEZO.Shared.Core.Units
{
    public class Squarefoot : BaseUnit
    {
        public Squarefoot()
        {
            Id = "SquareFoot (ft²)";
            #region 1.0.0
            Category = "SquareMetre";
            Name = "Squarefoot";
            Direction = UnitDirection.Right;
            Symbol = "ft²";

            // Against Squaremetre's factor 1, one square foot is 0.09290304 of that unit, with no
            // offset.
            FactorToBase = 0.09290304m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
            #endregion
        }
    }
}
