/*
 * Defines the millisiemens as a unit in the "Siemens" category, listed under all four unit
 * systems.
 */
namespace MILEZO.Shared.Core.Units
{
    public class Millisiemens : BaseUnit
    {
        public Millisiemens()
        {
            Id = "Millisiemens (mS)";
            #region 1.0.0
            Category = "Siemens";
            Name = "Millisiemens";
            Direction = UnitDirection.Right;
            Symbol = "mS";

            // Siemens carries factor 1 in this category, so 0.001 makes one millisiemens a
            // thousandth of that unit, with no offset.
            FactorToBase = 0.001m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
            #endregion
        }
    }
}
