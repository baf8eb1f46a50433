/*
 * Defines the kilovolt as a unit in the "Volt" category, listed under all four unit systems.
 */
namespace MILEZO.Shared.Core.Units
{
    public class Kilovolt : BaseUnit
    {
        public Kilovolt()
        {
            Id = "KiloVolt (kV)";
            #region 1.0.0
            Category = "Volt";
            Name = "Kilovolt";
            Direction = UnitDirection.Right;
            Symbol = "kV";

            // Volt carries factor 1 in this category, so 1000 makes one kilovolt a thousand times
            // that, and a million times Millivolt's 0.001.
            FactorToBase = 1000m;
            OffsetToBase = 0m;

            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
            #endregion
        }
    }
}
