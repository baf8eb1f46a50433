/*
 * Defines the microtesla as a unit in the "Tesla" category, listed under all four unit systems.
 */
namespace MILEZO.Shared.Core.Units
{
    public class Microtesla : BaseUnit
    {
        public Microtesla()
        {
            Id = "MicroTesla (µT)";
            #region 1.0.0
            Category = "Tesla";
            Name = "Microtesla";
            Direction = UnitDirection.Right;
            Symbol = "µT";

            // Tesla carries factor 1 here, so 0.000001 makes one microtesla a millionth of it;
            // against Millitesla's 0.001 the ratio is 1000.
            FactorToBase = 0.000001m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
           #endregion
        }
    }
}
