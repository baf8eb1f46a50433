/*
 * Defines the volt, the unit with factor 1 in the "Volt" category, listed under all four unit
 * systems.
 */
namespace MILEZO.Shared.Core.Units
{
    public class Volt : BaseUnit
    {
        public Volt()
        {
            Id = "Volt (V)";
            #region 1.0.0
            Category = "Volt";
            Name = "Volt";
            Direction = UnitDirection.Right;
            Symbol = "V";

            // Millivolt (0.001) and Kilovolt (1000) are scaled against this 1.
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
