/*
 * Defines the kilowatt as a unit in the "Watt" category, listed under all four unit systems.
 */
namespace MILEZO.Shared.Core.Units
{
    public class Kilowatt : BaseUnit
    {
        public Kilowatt()
        {
            Id = "KiloWatt (kW)";
            #region 1.0.0
            Category = "Watt";
            Name = "Kilowatt";
            Direction = UnitDirection.Right;
            Symbol = "kW";

            // Watt carries factor 1 in this category, so 1000 makes one kilowatt a thousand times
            // that, and a million times Milliwatt's 0.001.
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
