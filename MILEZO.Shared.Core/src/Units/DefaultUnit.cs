/*
 * Builds a placeholder unit with Id and Category "Default", Name "Null", an empty Symbol and
 * factor 1 with zero offset, listed under all four systems: Metric, Us, Scientific and Imperial.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class DefaultUnit : BaseUnit
    {
        public DefaultUnit()
        {
            Id = "Default";
            Category = "Default";
            Name = "Null";
            Direction = UnitDirection.Right;
            Symbol = string.Empty;
            FactorToBase = 1;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Metric);
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Scientific);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
