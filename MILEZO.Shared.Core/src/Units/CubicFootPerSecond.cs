/*
 * Defines the ft³/s volume-flow unit in the CubicMetrePerSecond category, where
 * CubicMetrePerSecond itself has factor 1; this one uses 0.028316846592 with no offset and lists
 * only Us and Imperial.
 */
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Core.Units
{
    public class CubicFootPerSecond : BaseUnit
    {
        public CubicFootPerSecond()
        {
            Id = "CubicFootPerSecond (ft³/s)";
            Category = "CubicMetrePerSecond";
            Name = "Cubicfeet per second";
            Direction = UnitDirection.Right;
            Symbol = "ft³/s";
            FactorToBase = 0.028316846592m;
            OffsetToBase = 0;
            SupportedUnitSystem.Add(UnitSystem.Us);
            SupportedUnitSystem.Add(UnitSystem.Imperial);
        }
    }
}
