/*
 * Defines the tesla, the unit with factor 1 in the "Tesla" category, listed under all four unit
 * systems.
 */
namespace MILEZO.Shared.Core.Units
{
    public class Tesla : BaseUnit
    {
        public Tesla()
        {
            Id = "Tesla (T)";
            #region 1.0.0
            Category = "Tesla";
            Name = "Tesla";
            Direction = UnitDirection.Right;
            Symbol = "T";

            // Millitesla (0.001) and Microtesla (0.000001) are scaled against this 1.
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
