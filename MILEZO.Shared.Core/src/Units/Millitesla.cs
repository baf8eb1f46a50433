/*
 * Defines the millitesla as a unit in the "Tesla" category, listed under all four unit systems.
 */
namespace MILEZO.Shared.Core.Units
{
    public class Millitesla : BaseUnit
    {
        public Millitesla()
        {
            Id = "MilliTesla (mT)";
            #region 1.0.0
            Category = "Tesla";
            Name = "Millitesla";
            Direction = UnitDirection.Right;
            Symbol = "mT";

            // Tesla carries factor 1 here, so 0.001 makes one millitesla a thousandth of it and a
            // thousand times Microtesla's 0.000001.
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
