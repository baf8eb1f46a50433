/*
 * Defines the millivolt as a unit in the "Volt" category, listed under all four unit systems.
 */
namespace MILEZO.Shared.Core.Units
{
    public class Millivolt : BaseUnit
    {
        public Millivolt()
        {
            Id = "MilliVolt (mV)";
            #region 1.0.0
            Category = "Volt";
            Name = "Millivolt";
            Direction = UnitDirection.Right;
            Symbol = "mV";

            // Against Volt's factor 1, 0.001 makes one millivolt a thousandth of a volt;
            // Kilovolt's 1000 is a million times this.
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
