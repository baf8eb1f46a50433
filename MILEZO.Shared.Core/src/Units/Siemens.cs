/*
 * Defines the siemens, the unit with factor 1 in the "Siemens" category, listed under all four
 * unit systems.
 */
namespace MILEZO.Shared.Core.Units
{
    public class Siemens : BaseUnit
    {
        public Siemens()
        {
            Id = "Siemens (S)";
            #region 1.0.0
            Category = "Siemens";
            Name = "Siemens";
            Direction = UnitDirection.Right;
            Symbol = "S";

            // Millisiemens is scaled against this 1 with 0.001, so one siemens equals a thousand
            // millisiemens.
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
