/*
 * Defines the hectare as a unit in the "SquareMetre" category, offered only in the metric system.
 */
namespace MILEZO.Shared.Core.Units
{
    public class Hectare : BaseUnit
    {
        public Hectare()
        {
            Id = "Hectare (ha)";
            #region 1.0.0
            Category = "SquareMetre";
            Name = "Hectare";
            Direction = UnitDirection.Right;
            Symbol = "ha";

            // Squaremetre has factor 1 in this category, so 10000 here makes one hectare ten
            // thousand times that unit.
            FactorToBase = 10000m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Metric);
            #endregion
        }
    }
}
