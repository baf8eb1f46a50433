/*
 * Defines the milliwatt as a unit in the "Watt" category, listed under all four unit systems.
 */
namespace MILEZO.Shared.Core.Units
{
    public class Milliwatt : BaseUnit
    {
        public Milliwatt()
        {
            Id = "MilliWatt (mW)";
            #region 1.0.0
            Category = "Watt";
            Name = "Milliwatt";
            Direction = UnitDirection.Right;
            Symbol = "mW";

            // Against Watt's factor 1, 0.001 makes one milliwatt a thousandth of a watt;
            // Kilowatt's 1000 is a million times this.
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
