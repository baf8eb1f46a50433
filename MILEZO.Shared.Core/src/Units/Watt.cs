/*
 * Defines the watt, the unit with factor 1 in the "Watt" category, listed under all four unit
 * systems.
 */
namespace MILEZO.Shared.Core.Units
{
    public class Watt : BaseUnit
    {
        public Watt()
        {
            Id = "Watt (W)";
            #region 1.0.0
            Category = "Watt";
            Name = "Watt";
            Direction = UnitDirection.Right;
            Symbol = "W";

            // Milliwatt (0.001) and Kilowatt (1000) are scaled against this 1.
            FactorToBase = 1m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
            #endregion
        }
    }
}
