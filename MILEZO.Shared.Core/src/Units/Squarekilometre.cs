/*
 * Defines the square kilometre as a unit in the "SquareMetre" category, offered in the metric and
 * scientific systems.
 */
namespace MILEZO.Shared.Core.Units
{
    public class Squarekilometre : BaseUnit
    {
        public Squarekilometre()
        {
            Id = "SquareKilometre (km²)";
            #region 1.0.0
            Category = "SquareMetre";
            Name = "Squarekilometre";
            Direction = UnitDirection.Right;
            Symbol = "km²";

            // Against Squaremetre's factor 1 this is a million; against Hectare's 10000 it gives
            // 100 hectares per square kilometre.
            FactorToBase = 1000000m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
            #endregion
        }
    }
}
