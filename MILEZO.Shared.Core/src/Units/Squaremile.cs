/*
 * Defines the square mile as a unit in the "SquareMetre" category, offered in the US and imperial
 * systems.
 */
namespace MILEZO.Shared.Core.Units
{
    public class Squaremile : BaseUnit
    {
        public Squaremile()
        {
            Id = "SquareMile (mile²)";
            #region 1.0.0
            Category = "SquareMetre";
            Name = "Squaremile";
            Direction = UnitDirection.Right;
            Symbol = "mile²";

            // Against Squaremetre's factor 1, this whole-number factor puts one square mile at
            // 2589988 of that unit.
            FactorToBase = 2589988m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
            #endregion
        }
    }
}
